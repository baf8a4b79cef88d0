namespace Infragistics.Win.UltraWinStatusBar
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Text;
    using System.Collections;

    using System.Diagnostics;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.ComponentModel;
    
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinProgressBar;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win.UIAutomation;
	using System.Windows.Automation.Provider;
	using System.Windows.Automation;
	using Infragistics.Win.UIAutomation.Stubs;
	using System.Collections.Generic;
	using Infragistics.Win.Notifications;

	/// <summary>
    /// Represents a pane within a <see cref="UltraStatusBar"/>.
    /// </summary>
    [TypeConverter(typeof(UltraStatusPanel.UltraStatusPanelTypeConverter))]
	[DesignerSerializer("Infragistics.Win.Design.SubObjectCodeDomSerializer`1[Infragistics.Win.UltraWinStatusBar.UltraStatusPanel], Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public class UltraStatusPanel : KeyedSubObjectBase, INotificationBadgeProvider, INotificationBadgeSettingsOwner
    {
		#region PanelUiaProviderStub

		internal class PanelUiaProviderStub : FragmentUIAProviderStub, IToggleProvider
		{
			internal PanelUiaProviderStub(UltraStatusPanel panel)
				: base(panel)
			{
			}

			private PanelUIElement PanelUIElement
			{
				get
				{
					return this.Panel.UIElement;
				}
			}

			#region Panel

			public UltraStatusPanel Panel
			{
				get
				{
					return this.Context as UltraStatusPanel;
				}
			}

			#endregion //Panel

			#region GetMdiButtonUIElements

			/// <summary>
			/// Only direct children of the panel element are collected, in child order, so the
			/// order of the list is the order used for UIA navigation.
			/// </summary>
			private List<MDIButtonUIElement> GetMdiButtonUIElements()
			{
				List<MDIButtonUIElement> mdiButtonUIElements =
					new List<MDIButtonUIElement>();

				if (this.Panel.Style == PanelStyle.MDIList)
				{
					PanelUIElement panelUIElement = this.PanelUIElement;
					if (null != panelUIElement)
					{
						foreach (UIElement element in panelUIElement.ChildElements)
						{
							MDIButtonUIElement mdiButtonUIElement = element as MDIButtonUIElement;
							if (null != mdiButtonUIElement)
								mdiButtonUIElements.Add(mdiButtonUIElement);
						}
					}
				}

				return mdiButtonUIElements;
			}

			#endregion //GetMdiButtonUIElements

			#region GetAutomationIDInternal

			internal string GetAutomationIDInternal()
			{
				return this.GetAutomationId();
			}

			#endregion //GetAutomationIDInternal

			#region BuildAutomationId

			internal static string BuildAutomationId(UltraStatusPanel panel)
			{
				// The id depends only on the panel's position, so two panels never share an id
				// within one collection, but the id changes whenever panels are reordered.
				return string.Format("[Panel] {0}", panel.Index.ToString());
			}

			#endregion //BuildAutomationId

			#region CreateAutomationId

			protected override string CreateAutomationId()
			{
				return PanelUiaProviderStub.BuildAutomationId(this.Panel);
			}

			#endregion //CreateAutomationId

			#region GetBoundingRectangle

			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				UltraStatusPanel panel = this.Panel;

				
				UIElement panelUI = this.PanelUIElement;
				if (panelUI != null)
				{
					
					Control control = panelUI.Control;
					// A disposing or disposed control cannot map to screen coordinates, so an
					// empty rectangle is reported instead.
					if (control != null && control.Disposing == false && control.IsDisposed == false)
					{
						Rectangle rect = panelUI.Rect;
						
						return control.RectangleToScreen(rect);
					}
				}

				return Rectangle.Empty;
			}

			#endregion //GetBoundingRectangle

			#region GetControlType

			public override ControlType GetControlType()
			{
				switch (this.Panel.Style)
				{
					case PanelStyle.Button:
						return ControlType.Button;

					case PanelStyle.ControlContainer:
						return ControlType.Window;

					case PanelStyle.MDIList:
						return ControlType.Group;

					case PanelStyle.Progress:
						return ControlType.ProgressBar;

					case PanelStyle.StateButton:
						return ControlType.CheckBox;

					case PanelStyle.AutoStatusText:
					case PanelStyle.CharacterPosition:
					case PanelStyle.CursorPosition:
					case PanelStyle.Date:
					case PanelStyle.KeyState:
					case PanelStyle.Marquee:
					case PanelStyle.Text:
					case PanelStyle.Time:
						return ControlType.Text;

					default:
						// New PanelStyle values must be added here; in release builds they fall
						// through to Text.
						Debug.Assert(false, "Unknown style");
						return ControlType.Text;
				}
			}

			#endregion //GetControlType

			#region GetDefaultName

			protected internal override string GetDefaultName()
			{
				return UltraStatusPanel.PanelUiaProviderStub.GetDefaultName(this.Panel);
			}

			#endregion //GetDefaultName

			#region GetDefaultName (static)

			internal static string GetDefaultName(UltraStatusPanel panel)
			{
				return panel.DisplayText;
			}

			#endregion //GetDefaultName (static)
			
			#region GetFirstChild

			public override IRawElementProviderFragment GetFirstChild()
			{
				if (this.Panel.Style == PanelStyle.MDIList)
				{
					List<MDIButtonUIElement> buttons = this.GetMdiButtonUIElements();
					if (0 < buttons.Count)
						return buttons[0].UIAutomationProvider;
				}

				return null;
			}

			#endregion //GetFirstChild

			#region GetLastChild

			public override IRawElementProviderFragment GetLastChild()
			{
				if (this.Panel.Style == PanelStyle.MDIList)
				{
					List<MDIButtonUIElement> buttons = this.GetMdiButtonUIElements();
					if (0 < buttons.Count)
						return buttons[buttons.Count - 1].UIAutomationProvider;
				}

				return null;
			}

			#endregion //GetLastChild

			#region GetFragmentRoot

			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				UltraStatusBar owningStatusBar = this.Panel.UltraStatusBar;
				if (null == owningStatusBar)
					return null;

				return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement(owningStatusBar.UIElement);
			}

			#endregion //GetFragmentRoot

			#region GetIsEnabled

			protected override bool GetIsEnabled()
			{
				return this.Panel.Enabled;
			}

			#endregion //GetIsEnabled

			#region GetIsKeyboardFocusable

			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			#endregion //GetIsKeyboardFocusable

            #region GetMarshallingControl

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.Panel.UltraStatusBar;
            } 

            #endregion //GetMarshallingControl

			#region GetParent

			public override IRawElementProviderFragment GetParent()
			{
				return this.Panel.owningCollection.GetUiaProviderStub().Provider;
			}

			#endregion //GetParent

			#region GetPatternProvider

			public override object GetPatternProvider(AutomationPatternIds patternId)
			{
				if (AutomationPatternIds.Toggle == patternId)
				{
					PanelStyle panelStyle = this.Panel.Style;
					// Only state buttons expose the Toggle pattern; every other style defers to
					// the base stub.
					if (panelStyle == PanelStyle.StateButton)
						return this;
				}

				return base.GetPatternProvider(patternId);
			}

			#endregion //GetPatternProvider
	
			#region NavigateChildren

			public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
			{
				if (this.Panel.Style == PanelStyle.MDIList)
				{
					// get the list of buttons in UI order
					MDIButtonUIElement.MDIButtonUIElementUiaProviderStub stub =
						childStub as MDIButtonUIElement.MDIButtonUIElementUiaProviderStub;

					if (null != stub)
					{
						List<MDIButtonUIElement> buttons = this.GetMdiButtonUIElements();

						int index = buttons.IndexOf(stub.MDIButtonUIElement);
						// If the child is not in the list, IndexOf gives -1, so forward navigation
						// lands on the first button and backward navigation returns null.
						index += forward ? 1 : -1;

						// Running off either end of the button list ends navigation instead of
						// wrapping around.
						if (0 <= index && index < buttons.Count)
							return buttons[index].UIAutomationProvider;

						return null;
					}
				}

				return null;
			}

			#endregion //NavigateChildren		
		
			#region IToggleProvider Members

			void IToggleProvider.Toggle()
			{
                UltraStatusPanel panel = this.Panel;
                PanelStyle panelStyle = panel.Style;

				// Toggling goes through the Checked setter, so it raises ButtonClick and a
				// property change just like a click does.
				if (panelStyle == PanelStyle.StateButton)
					this.Panel.Checked = !this.Panel.Checked;
			}

			ToggleState IToggleProvider.ToggleState
			{
				get
				{
					if (false == this.Panel.Checked)
						return ToggleState.Off;

					return ToggleState.On;
				}
			}

			#endregion //IToggleProvider Members
		}

		#endregion //PanelUiaProviderStub

		#region GetUiaProviderStub

		internal UltraStatusPanel.PanelUiaProviderStub GetUiaProviderStub()
		{
			return this.GetUiaProviderStub(true);
		}

		internal UltraStatusPanel.PanelUiaProviderStub GetUiaProviderStub(
			bool createIfNeeded)
		{
			// Stale stubs are discarded before the null check, so a moved panel gets a fresh stub
			// that carries its current index.
			this.VerifyPanelUiaProviderStub();

			if (null == this.panelUiaProviderStub &&
				 createIfNeeded)
			{
				this.panelUiaProviderStub = new UltraStatusPanel.PanelUiaProviderStub(this);
			}

			return this.panelUiaProviderStub;
		}

		#endregion //GetUiaProviderStub
		
		#region VerifyPanelUiaProviderStub

		private void VerifyPanelUiaProviderStub()
		{
			if (null == this.panelUiaProviderStub)
				return;

			// The automation id embeds the panel's index, so a stub built before the panel moved
			// no longer matches. For example, a stub holding "[Panel] 2" is dropped once the panel
			// sits at index 0, and a new stub is built on the next request.
			string correctAutomationID = PanelUiaProviderStub.BuildAutomationId(this);

			if (0 != string.Compare(correctAutomationID, this.panelUiaProviderStub.GetAutomationIDInternal()))
			{
				this.DisposeUiaProviderStub();
			}
		}

		#endregion //VerifyPanelUiaProviderStub
        
		#region DisposeUiaProviderStub

		private void DisposeUiaProviderStub()
		{
			// Don't dispose the provider as somebody may have obtained it previously 
			// just let it get disposed at some point via a gc call. A panel changing 
			// type, or the undefinition of a panel should cause any left over children 
			// from being returned by the provider stubs that are still alive.
			//
			this.panelUiaProviderStub = null;
		}

		#endregion //DisposeUiaProviderStub

        #region Member Variables

		private UltraStatusPanel.PanelUiaProviderStub panelUiaProviderStub;

		private const string TextDefault = "";
		private const int WidthDefault = 100;
		private const int MinWidthDefault = 10;
		private const PanelSizingMode SizingModeDefault = PanelSizingMode.Fixed;

		private UltraStatusBar owningControl = null;
        private AppearanceHolder appearanceHolder = null;
        private string text = "";
        private int width = UltraStatusPanel.WidthDefault;
        private int minWidth = UltraStatusPanel.MinWidthDefault;
        private string toolTipText = string.Empty;
        private PanelStyle style = PanelStyle.Text;
        private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
        private PanelSizingMode sizingMode = UltraStatusPanel.SizingModeDefault;
        private System.Windows.Forms.Control control = null;
        private Size autoSizeText = Size.Empty;
        private Size autoSizeImage = Size.Empty;
        private bool enabled = true;
        private UltraStatusPanelsCollection owningCollection = null;
        private bool visible = true;
        private static readonly string CharacterPositionFormatDefault = SR.GetString("CharacterPositionFormatDefault");
        private string dateTimeFormat = string.Empty;
        private System.Windows.Forms.MouseEventHandler mouseMoveHandler = null;
        private System.EventHandler selectionChangedHandler = null;
        private System.Windows.Forms.ContentsResizedEventHandler contentsResizedHandler = null;
        private System.EventHandler textChangedHandler = null;
        private string cursorPositionFormat = UltraStatusPanel.CursorPositionFormatDefault;
        private string characterPositionFormat = CharacterPositionFormatDefault;
        private const string CursorPositionX = "[X]";
        private const string CursorPositionY = "[Y]";
        private const string CursorPositionWidth = "[Width]";
        private const string CursorPositionHeight = "[Height]";
        private const string CharacterPositionLine = "[Line]";
        private const string CharacterPositionCharacter = "[Char]";
        private const string CharacterPositionLineCount = "[LineCount]";
        private const string CharacterPositionCharCount = "[CharCount]";
        private const string CursorPositionFormatDefault = "[X],[Y]";
        private ProgressBarInfo progressBarInfo = null;
        private KeyStateInfo keyStateInfo = null;
        private Size padding = new Size(0,0);
        private System.EventHandler mouseLeaveHandler = null;
        private const bool StateCheckedDefault = false;
        private bool stateChecked = StateCheckedDefault;
        private string displayText = null;
        private MarqueeInfo marqueeInfo = null;
        private DefaultableBoolean wrapText = DefaultableBoolean.Default;

        private IFormatProvider formatInfo = null;

        private string accessibleDescription = null;
        private string accessibleName = null;
        private AccessibleObject accessibleObject = null;

        private object cachedBorderStyle = null;

        private bool inherited = false;

		private Notifications.NotificationBadgeSettings notificationBadgeSettings;
		private string notificationBadgeText;
		private Notifications.NotificationBadgeSettingsResolved notificationBadgeSettingsResolved;

        #endregion //Member Variables

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraStatusPanel"/> class.
		/// </summary>
        public UltraStatusPanel()
		{
		}


        // Made internal here instead of protected because we have exposed a 
        // public constructor vs just inheriting one.
        internal UltraStatusPanel(string key, string text, PanelStyle style, UltraStatusPanelsCollection owningCollection)
        {
            // A panel created for a collection must know that collection, because Index and UIA
            // parenting read from it.
            if (owningCollection == null)
                throw new ArgumentNullException();

            this.owningCollection = owningCollection;
            this.owningControl = this.owningCollection.OwningControl;

            this.Key = key;

            if (text == null)
                this.text = string.Empty;
            else
                this.text = text;

            this.style = style;
        }

        protected internal void InitControl(UltraStatusBar owningControl)
        {
            // A panel may be initialised again by the same status bar, but moving it to a
            // different status bar is rejected.
            if (this.owningControl != owningControl && this.owningControl != null)
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_12"));

            this.owningControl = owningControl;
            // The owning collection is always reset to the bar's Panels, whatever collection was
            // given at construction.
            this.owningCollection = this.owningControl.Panels;// misc code assumes this

            this.ParentCustomControl();

            if (this.marqueeInfo != null)
                this.marqueeInfo.ResetMarquee();

            if (this.keyStateInfo != null)
                this.keyStateInfo.Toggled = KeyStateManager.GetKeyState(this.keyStateInfo.Key);

            if (this.progressBarInfo != null)
            {
                this.progressBarInfo.InitAppearances(this.owningControl.Appearances);
                this.progressBarInfo.ComponentRole = this.owningControl == null ? null : this.owningControl.ComponentRole;
            }
        }

        #endregion //Constructor

        #region Base Class Implementation

		internal void DirtyText( )
		{
			// The cached text size is always cleared, but only Automatic sizing asks the bar to
			// relayout, because fixed-width panels do not depend on content size.
			this.autoSizeText = Size.Empty;

			if ( SizingMode != PanelSizingMode.Automatic )
				return;

			UIElement uiElement = this.UIElement;

			if ( null != uiElement )
				uiElement.ControlElement.DirtyChildElements( true );
		}

		internal void DirtyImage( )
		{
			this.autoSizeImage = Size.Empty;

			if ( SizingMode != PanelSizingMode.Automatic )
				return;

			UIElement uiElement = this.UIElement;

			if ( null != uiElement )
				uiElement.ControlElement.DirtyChildElements( true );
		}

        internal void DirtyCachedPropertyValues()
        {
            this.cachedBorderStyle = null;
        }

        internal void UpdateDisplayText(string newValue)
        {
            // Equal values return early, which avoids a repaint for every identical mouse-move or
            // selection update.
            if (this.displayText == newValue)
                return;

            this.displayText = newValue;

            UIElement panelElement = this.UIElement;
            // A repaint is not requested while the element is drawing itself, so no invalidation
            // is triggered from inside a paint.
            if (null != panelElement && false == panelElement.IsDrawing)
                panelElement.Invalidate();
        }

		internal void SetCustomControlVisibility( bool value )
		{
			if ( this.Style == PanelStyle.ControlContainer && this.control != null )
			{
				this.control.Visible = value;
			}
		}

        internal void UnparentCustomControl( )
		{
			// The control is detached only while the panel is a ControlContainer on a status bar;
			// other styles never parented it.
			if ( this.Style == PanelStyle.ControlContainer && this.control != null && this.UltraStatusBar != null )
				this.UltraStatusBar.ReparentControl( this.control , null );
		}

		internal void ParentCustomControl( )
		{
			// The control is passed even when null; ReparentControl receives it as given.
			if ( this.Style == PanelStyle.ControlContainer && this.UltraStatusBar != null )
				this.UltraStatusBar.ReparentControl( this.control , this.UltraStatusBar );
		}

        /// <summary>
        /// Notification that a sub object that is being observed for changes has data that has changed.
        /// </summary>
        /// <param name="propChangeInfo">Specifies what object changed and what exactly changed.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
            {
                DirtyImage( );
                DirtyText( );
                this.NotifyPropChange(StatusBarPropertyIds.Appearance, propChangeInfo);
            }
			else if ( this.progressBarInfo == propChangeInfo.Source )
			{
                // The panel will want to update the display text. Actually, we
                // just need to dirty it so it will be updated the next time one other 
                // factors change or instead.
                //
				if ( Style == PanelStyle.Progress )
				{
					// Clearing the display text makes DisplayText fall back to the progress bar's
					// formatted text on the next read.
					DirtyText( );
					UpdateDisplayText( null );
				}

				this.NotifyPropChange( StatusBarPropertyIds.ProgressBarInfo, propChangeInfo );
			}
			else if ( this.keyStateInfo == propChangeInfo.Source )
			{
				// Changing which key is watched requires reading that key's current state again.
				this.keyStateInfo.Toggled = KeyStateManager.GetKeyState( this.keyStateInfo.Key );
				this.NotifyPropChange( StatusBarPropertyIds.KeyStateInfo, propChangeInfo );
			}
			else if ( this.marqueeInfo == propChangeInfo.Source )
			{
				if ( propChangeInfo.PropId is StatusBarPropertyIds )
				{
					StatusBarPropertyIds id = (StatusBarPropertyIds)propChangeInfo.PropId;
					// Only direction and style changes alter the measured marquee size; other
					// marquee changes keep the cached text size.
					if ( id == StatusBarPropertyIds.Direction || 
						 id == StatusBarPropertyIds.MarqueeStyle )
					{
						DirtyText( );
					}
				}

				this.NotifyPropChange( StatusBarPropertyIds.MarqueeInfo, propChangeInfo );
			}
			else if ( this.HasNotificationBadgeSettings && propChangeInfo.Source == this.notificationBadgeSettings )
			{
				this.DirtyText();
				this.DirtyImage();
				this.NotifyPropChange(StatusBarPropertyIds.NotificationBadgeSettings, propChangeInfo);
			}


            base.OnSubObjectPropChanged (propChangeInfo);
        }
        
        /// <summary>
        /// Called when the object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
			// Handlers are removed before the control reference is cleared, because UnhookControl
			// needs the control to detach from.
			this.UnhookControl( );
			this.UnparentCustomControl( );

            this.control = null;

            if (this.HasAppearance)
            {
                // Each sub-object is unsubscribed before it is released, so that a late change
                // cannot call back into a disposed panel.
                this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder = null;
            }

            if (this.progressBarInfo != null)
            {
                this.progressBarInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.progressBarInfo.Dispose();
                this.progressBarInfo = null;
            }

            if (this.keyStateInfo != null)
            {
                this.keyStateInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.keyStateInfo.Dispose();
                this.keyStateInfo = null;
            }

			if (null != this.notificationBadgeSettings)
			{
				this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.notificationBadgeSettings.Dispose();
				this.notificationBadgeSettings = null;
			}

			if (null != this.notificationBadgeSettingsResolved)
			{
				this.notificationBadgeSettingsResolved.Dispose();
				this.notificationBadgeSettingsResolved = null;
			}

            base.OnDispose();
        }

        #endregion //Base Class Implementation

		#region DoDefaultAction
		
		/// <summary>
		/// Invokes the default action of the panel.
		/// </summary>
		protected virtual void DoDefaultAction()
		{
			// Both the panel and its status bar must be enabled; a detached panel does nothing.
			if ( !this.Enabled )
				return;

			if ( this.UltraStatusBar == null || !this.UltraStatusBar.Enabled )
				return;

			switch ( this.Style )
			{
				case PanelStyle.CharacterPosition:
					this.ShowCaretPositionDialog( );
					break;
				case PanelStyle.Button:
					this.UltraStatusBar.FireEvent( StatusBarEventIds.ButtonClick, new PanelEventArgs( this ) );
					break;
				case PanelStyle.StateButton:
					// The Checked setter raises ButtonClick, so state buttons fire the same event
					// that plain buttons fire directly.
					this.Checked = !this.Checked;
					break;
			}
		}
		
		#endregion //DoDefaultAction

        #region Private/Internal Methods

        #region HookControl
        
        private void HookControl( )
        {
            // No events are hooked at design time, so the designer never reacts to caret or mouse
            // activity.
            if ( this.owningControl != null && this.owningControl.IsDesignMode )
            return;

            if ( this.control == null )
                return;

            // When the hosted control is disposed, the panel drops it through the Control setter,
            // which also unhooks and unparents it.
            this.control.Disposed += new EventHandler(OnControlDisposed);
        
            switch ( this.style )
            {
                case PanelStyle.CharacterPosition:

                    if ( this.control is RichTextBox )
                    {
                        RichTextBox richText = this.control as RichTextBox;

                        // Add all bindings
                        richText.SelectionChanged += this.SelectionChangedHandler;
                        this.UpdateSelectionDisplayText( richText );

                        richText.ContentsResized += this.RichTextContentsResizedHandler;
                        richText.TextChanged += this.RichTextChangedHandler;
                    }
                    break;

                case PanelStyle.CursorPosition:
                
                    if ( this.control == null )
                        break;

                    this.control.MouseMove += this.MouseMoveHandler;
                    this.control.MouseLeave += this.MouseLeaveHandler;
                    break;
            }
        }
        #endregion //HookControl

        #region UnhookControl
        
        private void UnhookControl( )
        {
            // This mirrors HookControl: at design time nothing was hooked, so nothing is removed.
            // It must run while style and control still hold their old values.
            if ( this.owningControl != null && this.owningControl.IsDesignMode )
                return;

            if ( this.control == null )
						return;

            this.control.Disposed -= new EventHandler(OnControlDisposed);
       
            switch ( this.style )
            {
                case PanelStyle.CharacterPosition:

                    if ( this.control is RichTextBox )
                    {
                        RichTextBox richText = this.control as RichTextBox;

                        // Remove all bindings
                        richText.ContentsResized -= this.RichTextContentsResizedHandler;
                        richText.TextChanged -= this.RichTextChangedHandler;
                        richText.SelectionChanged -= this.SelectionChangedHandler;
                    }
                    break;

                case PanelStyle.CursorPosition:

                    if ( this.control == null )
                        break;

                    this.control.MouseMove -= this.MouseMoveHandler;
                    this.control.MouseLeave -= this.MouseLeaveHandler;
                    break;
            }
        }
        #endregion //UnhookControl

        #region OnRichTextContentsResized
        
        private void OnRichTextContentsResized(object sender, ContentsResizedEventArgs e)
        {
            RichTextBox richText = sender as RichTextBox;

            this.UpdateSelectionDisplayText( richText );
        }
        #endregion //OnRichTextContentsResized

        #region OnRichTextChanged
        
        private void OnRichTextChanged(object sender, EventArgs e)
        {
            RichTextBox richText = sender as RichTextBox;
            
            // Other caret moves arrive through SelectionChanged; here the text is refreshed only
            // when the caret sits at the very start.
            if ( richText != null && richText.SelectionStart == 0 )
                this.UpdateSelectionDisplayText( richText );
        }
        #endregion //OnRichTextChanged

        #region OnSelectionChanged
        
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            RichTextBox richText = sender as RichTextBox;

            this.UpdateSelectionDisplayText( richText );
        }
        #endregion //OnSelectionChanged

        #region UpdateSelectionDisplayText
        
        private void UpdateSelectionDisplayText( RichTextBox richText )
        {
            if ( richText == null )
                return;            

            // Any failure while reading the rich text box is swallowed, so a status update never
            // throws into the text box's event.
            try
            {
                // Line and column start at 1, which is what is shown for a caret at position 0.
                int line = 1;
                int character = 1;

                int location = richText.SelectionStart;

                string[] lines = NativeWindowMethods.GetLines( richText );

                if ( location > 0 )
                {
                    // GetLineFromCharIndex is zero-based; the value is raised to one-based further
                    // down.
                    line = richText.GetLineFromCharIndex( location );

                    Point pt = NativeWindowMethods.GetPositionFromCharIndex( richText, location );

                    int start = NativeWindowMethods.GetCharIndexFromPosition( richText, new Point( 0,pt.Y ) );
                    
                    // The column is the distance from the character at the left edge of the
                    // caret's visual line. For example, caret 7 with a line start of 5 gives 2,
                    // which is shown as 3.
                    character = location - start;

                    // A column of 0, an empty line, or a caret at the end of text that finishes on
                    // an empty line is shown as column 1 rather than raised.
                    if ( character == 0 ||
                        lines == null ||
                        lines.Length == 0 ||
                        line < lines.Length && lines[line].Length == 0 ||
                        line >= lines.Length && lines[lines.Length -1].Length == 0 && location == richText.Text.Length )
                    {
                        character = 1;
                    }
                    else
                    {
                        character ++;
                    }

                    line ++;
                }
                // The one-based caret offset is passed as the character-count argument.
                location ++;

                this.UpdateDisplayText( this.FormatCharacterPosition( character, line, location, UltraStatusPanel.GetLineCount( richText, lines ) ) );
                this.DirtyText();                
            }
            catch (System.Exception)
            {
            }
        }
        #endregion //UpdateSelectionDisplayText		

		#region GetLineCount (static)
		
		internal static int GetLineCount( System.Windows.Forms.RichTextBox richText )
		{
			return UltraStatusPanel.GetLineCount( richText, NativeWindowMethods.GetLines( richText ) );
		}

		internal static int GetLineCount( System.Windows.Forms.RichTextBox richText, string[] lines )
		{
			if ( null == richText )
				return 0;

			if ( null == lines )
				return 0;

			// Without word wrap, each logical line is one displayed line.
			if ( ! richText .WordWrap )
				return lines.Length;
			
			// We need to get the line number for each span of text of the 
			// lines array.
			//
			int totalLength = 0;
			foreach ( string line in lines )
				totalLength += line.Length + 1;

			// The zero-based visual line of that index, plus 1, counts the wrapped lines as well.
			totalLength = richText.GetLineFromCharIndex( totalLength ) + 1; 
			return totalLength;			
		}
		#endregion //GetLineCount (static)

		#region OnMouseLeave
		
		private void OnMouseLeave(object sender, EventArgs e)
		{
			this.UpdateDisplayText( null );
			this.DirtyText( );
		}
		#endregion //OnMouseLeave

		#region OnMouseMove
		
		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
            Point location = new Point( e.X, e.Y );

            // Positions outside the control's display rectangle clear the text, so DisplayText
            // falls back to Text.
            if (this.control != null && this.control.DisplayRectangle.Contains( location ) )
                this.UpdateDisplayText( this.FormatCursorPosition ( location.X, location.Y ) );
            else
                this.UpdateDisplayText( null );

			this.DirtyText( );
		}
		#endregion //OnMouseMove

		#region OnControlDisposed
		
		private void OnControlDisposed(object sender, EventArgs e)
		{
			this.Control = null;
		}
		#endregion //OnControlDisposed

		#region FormatDateTime

		internal string FormatDateTime( System.DateTime date )
		{
			// A custom format that throws falls back to the built-in short date ("d") or short
			// time ("t") pattern.
			if ( this.DateTimeFormat != null && this.DateTimeFormat.Length > 0 )
			{
				try
				{
					return date.ToString( this.DateTimeFormat, this.FormatInfo );
				}
				catch{}
			}

			if ( this.style == PanelStyle.Date )
				return date.ToString( "d", this.FormatInfo );

			return date.ToString( "t", this.FormatInfo );
		}
		#endregion //FormatDateTime

		#region FormatCharacterPosition
		
		private string FormatCharacterPosition(
			int character,
			int line,
            int characterCount,
            int lineCount)
		{
            try
		    {
                // A null or empty format, or one that throws, falls back to the resource default.
                if ( characterPositionFormat != null &&
                     characterPositionFormat.Length > 0 )
                {
					return this.GetFormattedCharacterString( characterPositionFormat, line, character, characterCount, lineCount );
                }
            }
            catch
            {}
            return this.GetFormattedCharacterString( CharacterPositionFormatDefault, line, character, characterCount, lineCount );
		}

        private string GetFormattedCharacterString( string format, int line, int character, int characterCount, int lineCount )
        {
            StringBuilder sb = new StringBuilder( format );
            // Tokens are matched case-sensitively by StringBuilder.Replace, so only the exact
            // spellings "[Line]", "[Char]", "[LineCount]" and "[CharCount]" are substituted.
            sb.Replace(CharacterPositionLine, line.ToString(this.FormatInfo));
            sb.Replace(CharacterPositionCharacter, character.ToString(this.FormatInfo));
            sb.Replace(CharacterPositionLineCount, lineCount.ToString(this.FormatInfo));
            sb.Replace(CharacterPositionCharCount, characterCount.ToString(this.FormatInfo));
            return sb.ToString();
        }
		#endregion //FormatCharacterPosition

		#region FormatCursorPosition
		
		private string FormatCursorPosition(
			int x,
			int y )
		{
            try
		    {
                if ( cursorPositionFormat != null &&
                        cursorPositionFormat.Length > 0 )
                {
					return this.GetFormattedCursorString( cursorPositionFormat, x, y );
                }
            }
            catch
            {}

            return this.GetFormattedCursorString( CursorPositionFormatDefault, x, y );
		}
        private string GetFormattedCursorString(string format, int x, int y)
        {
            StringBuilder sb = new StringBuilder( format );

            sb.Replace(CursorPositionX, x.ToString(this.FormatInfo));
            sb.Replace(CursorPositionY, y.ToString(this.FormatInfo));
		
            // Without a control, the [Width] and [Height] tokens stay in the text unreplaced.
            if (this.Control != null)
            {
                sb.Replace(CursorPositionWidth, this.Control.Width.ToString(this.FormatInfo));
                sb.Replace(CursorPositionHeight, this.Control.Height.ToString(this.FormatInfo));
            }
            return sb.ToString();
        }
        #endregion //FormatCursorPosition

		#region MeasurePanelText
		
		private Size MeasurePanelText( Graphics g, Font f, StringFormat sf, string text )
		{			
			if ( g == null || f == null )
				return Size.Empty;

			Size size = Size.Empty;
			switch ( this.Style )
			{
				case PanelStyle.Marquee:
				{
					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags flags = 
						 AppearancePropFlags.ImageHAlign | 
						 AppearancePropFlags.ImageVAlign;	

					this.ResolveAppearance( ref appData, ref flags );

					string currentText = this.Text;

					Direction direction = this.MarqueeInfo.MarqueeDirection;
					MarqueeStyle marqueeStyle = this.MarqueeInfo.MarqueeStyle;
					if ( direction == Direction.TopToBottom || 
						 direction == Direction.BottomToTop ||
						 marqueeStyle == MarqueeStyle.Flashing || 
						 marqueeStyle == MarqueeStyle.Typing )
					{
						// Vertical, flashing and typing marquees are measured wrapped to the
						// panel's inner width; horizontal scrolling text is measured on one
						// unbounded line.
						sf.FormatFlags = System.Drawing.StringFormatFlags.NoClip;

						UIElement elem = this.UIElement;
						int width     	= elem == null ? this.Width : elem.Rect.Width;

						// Padding is applied on both left and right, hence the doubling.
						width -= this.Padding.Width * 2;

						// If image is not center, then exclude the image from sizing.
						//
						if ( appData.ImageHAlign != HAlign.Center )
							width -= this.autoSizeImage.Width;

                        // Apparently if the border style is none, it doesn't draw using a
                        // straight rectangle.
                        //
                        if ( this.BorderStyleResolved != UIElementBorderStyle.None )
                        {
                            UIElementBorderWidths borderWidths = Infragistics.Win.DrawUtility.CalculateBorderWidths(
                                this.BorderStyleResolved, Border3DSide.All, elem );
						
                            width -= borderWidths.Left + borderWidths.Top;
                        }

						size = Size.Ceiling( Infragistics.Win.DrawUtility.MeasureString( g, currentText, f, width, sf, this.GdiDrawStringFlags ) );
					}
					else
					{
						size = Size.Ceiling( Infragistics.Win.DrawUtility.MeasureString( g, currentText, f, PointF.Empty, sf, this.GdiDrawStringFlags ) );
					}
				}
					break;
				
				case PanelStyle.CharacterPosition:
				{
					// Large sample numbers give a width that usually fits real positions, so the
					// panel does not resize as the caret moves.
					string currentText = this.FormatCharacterPosition( 9999, 999999, 9999999, 999999 );
					size = Size.Ceiling( Infragistics.Win.DrawUtility.MeasureString( g, currentText, f, PointF.Empty, sf, this.GdiDrawStringFlags ) );
				}
					break;
				
				case PanelStyle.CursorPosition:
				{
					// Four-digit sample coordinates reserve room for typical screen positions.
					string currentText = this.FormatCursorPosition( 9999, 9999 );
					size = Size.Ceiling( Infragistics.Win.DrawUtility.MeasureString( g, currentText, f, PointF.Empty, sf, this.GdiDrawStringFlags ) );
				}
					break;
				
				case PanelStyle.KeyState:
				{
					// Find the larger of two size strings.
					SizeF sizeOn = Infragistics.Win.DrawUtility.MeasureString( g, this.KeyStateInfo.OnTextResolved, f, PointF.Empty, sf, this.GdiDrawStringFlags );
					SizeF sizeOff = Infragistics.Win.DrawUtility.MeasureString( g, this.KeyStateInfo.OffTextResolved, f, PointF.Empty, sf, this.GdiDrawStringFlags );

					// The larger of the on and off texts is used, so toggling the key never
					// resizes the panel.
					SizeF calcSize = new SizeF(Math.Max(sizeOn.Width, sizeOff.Width), Math.Max( sizeOn.Height, sizeOff.Height ));

					size = Size.Ceiling( calcSize );
				}
					break;
				
				case PanelStyle.AutoStatusText:
				{
					UltraStatusBar statusBar = this.UltraStatusBar;

					// AutoStatusText without a bar, or without texts to show, measures as empty
					// and skips the MinWidth clamp below.
					if ( statusBar == null )
						return Size.Empty;

					ICollection texts = statusBar.GetStatusBarTexts( );

					if ( texts == null )
						return Size.Empty;

					SizeF calcSize = SizeF.Empty;

					foreach ( object obj in texts )
					{
						string statusText = obj as string;

						if ( statusText != null )
						{
							SizeF currentTextSize = Infragistics.Win.DrawUtility.MeasureString( g, statusText, f, PointF.Empty, sf, this.GdiDrawStringFlags );
							// The panel is sized to the widest status text it may ever show.
							if ( currentTextSize.Width > calcSize.Width )
								calcSize.Width = currentTextSize.Width;

							if ( currentTextSize.Height > calcSize.Height )
								calcSize.Height = currentTextSize.Height;
						}
					}

					size = Size.Ceiling( calcSize );
				}
					break;
				case PanelStyle.Date:
				case PanelStyle.Time:
				{
					SizeF calcSize = SizeF.Empty;
				
					int currentYear = System.DateTime.Today.Year;

					// Want the smallest 3 characters and the widest date, since we can't tell
					// which it's going to be at design time when the time format isn't supplied
					// in the designer.
					for ( int i = 3; i <= 12; ++i )
					{
						// Cycle through 8 consecutive days
						for ( int j = 1; j <= 8; ++j )
						{
							// Hours 0, 12 and 23 cover both AM and PM designators and one- and
							// two-digit hours; 59:59 gives two-digit minutes and seconds.
							int[] hours = new int[] { 0, 12, 23 };
							for ( int k = 0; k < 3; k++ )
							{
								int hour = hours[ k ];

								System.DateTime date = new System.DateTime(currentYear, i, 21 + j, hour, 59, 59);

								string currentTextToMeasure = this.FormatDateTime( date );

								SizeF currentTextSize = Infragistics.Win.DrawUtility.MeasureString( g, currentTextToMeasure, f, PointF.Empty, sf, this.GdiDrawStringFlags );

								if ( currentTextSize.Width > calcSize.Width )
									calcSize.Width = currentTextSize.Width;

								if ( currentTextSize.Height > calcSize.Height )
									calcSize.Height = currentTextSize.Height;
							}
						}
					}

					size = Size.Ceiling( calcSize );
				}
					break;
				default:
					break;
			}
			// The measured width never drops below MinWidth; the height is kept as measured.
			if ( size.Width < this.minWidth )
				return new Size( this.minWidth, size.Height );

			return size;
		}
		#endregion //MeasurePanelText

		#region GetForm
		
		private System.Windows.Forms.Form GetForm( )
		{
			// A detached panel has no form; the dialog is then shown without an owner.
			if ( this.UltraStatusBar == null )
				return null;

            System.Windows.Forms.Form frmParent = null;

            // FindForm is called in a try-catch because it can throw an exception.
            //
            try
            {
			    // This will walk up the hierarchy whereas the other only gets the direct parent.
                //
			    frmParent = this.UltraStatusBar.FindForm( );
            }
            catch {}

            return frmParent;
		}
		#endregion //GetForm
		
		#endregion //Private/Internal Methods				

		#region Public Methods

		#region ResolveAppearance
		
		/// <summary>
		/// Resolves the appearance of the panel based on the value of the Appearance property and any appearances that are currently being used by the ultrastatusbar that contains the panel.
		/// </summary>
		/// <param name="appearance">AppearanceData structure that is to be filled in</param>
		/// <param name="requestedProps">Appearance properties that are to be resolved</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Without a status bar, only the panel's own appearance is merged; the bar's
			// appearances play no part.
			if ( this.UltraStatusBar == null )
			{
				if ( this.HasAppearance )
					this.Appearance.MergeData( ref appearance, ref requestedProps );
			}
			else
				this.UltraStatusBar.ResolvePanelAppearance( this, ref appearance, ref requestedProps );
		}
		#endregion //ResolveAppearance

		#region ToString
		
		/// <summary>
		/// Returns a string that describes the panel
		/// </summary>
		/// <returns>String containing information about the panel including  its type, key, and some other specific information depending on the panel type.</returns>
		public override string ToString()
		{
			StringBuilder returnValue = new StringBuilder(  );

			returnValue.AppendFormat( SR.GetString("LD_PanelType"), this.Style );

			if ( this.Key != null && this.Key.Length > 0 )
				returnValue.AppendFormat( SR.GetString("LD_PanelKey"), this.Key );

			switch ( this.Style )
			{
				case PanelStyle.ControlContainer :
					if ( this.Control != null )
					{
						if ( this.Control.Site != null )
							returnValue.AppendFormat( SR.GetString("LD_PanelControlContainer"), this.Control.Site.Name );
						else
							returnValue.AppendFormat( SR.GetString("LD_PanelControlContainer"), this.Control.Name );
					}
					break;
				case PanelStyle.KeyState :
					returnValue.AppendFormat( SR.GetString("LD_PanelKeyState"), this.KeyStateInfo.Key );
					break;
				case PanelStyle.Marquee :
					returnValue.AppendFormat( SR.GetString("LD_PanelMarquee"), this.MarqueeInfo.MarqueeStyle );
					break;
				case PanelStyle.Progress :
					returnValue.AppendFormat( SR.GetString("LD_PanelProgress"), this.ProgressBarInfo.Style );
					break;
				case PanelStyle.StateButton :
					if (this.Checked)
						returnValue.Append (SR.GetString("LD_PanelChecked"));
					break;
				case PanelStyle.AutoStatusText :
				case PanelStyle.Button :
				case PanelStyle.CharacterPosition :
				case PanelStyle.CursorPosition :
				case PanelStyle.Text :				
				case PanelStyle.Time :
				default :
					break;
			}
			return returnValue.ToString();
		}
		#endregion //ToString
		
		#region ShowCaretPositionDialog
		
		/// <summary>
		/// Displays a modal dialog which displays information relating to the position of the caret within a rich text box.
		/// </summary>
		/// <remarks>
		/// <p class="body">This dialog can only be displayed if the panel is of type <see cref="PanelStyle.CharacterPosition"/> and its <see cref="Control"/> property is a <see cref="RichTextBox"/> control.</p>
		/// </remarks>
		/// <returns>True if the dialog is successfully displayed; False otherwise.</returns>
		public bool ShowCaretPositionDialog()
		{
			RichTextBox rt = this.Control as RichTextBox;

			// If we are not a character position panel with a rich text box, then nothing to do.
			// 
			if ( PanelStyle.CharacterPosition != this.Style || null == rt )
				return false;

			UltraStatusBar statusBar = this.UltraStatusBar;
			if ( null == statusBar )
				return false;

			CancelablePanelEventArgs eArgs = new CancelablePanelEventArgs( this );

			statusBar.FireEvent( StatusBarEventIds.BeforeDisplayCharacterPositionDialog, eArgs );
			// A handler can cancel the dialog; then neither the dialog nor the After event occurs.
			if ( eArgs.Cancel )
				return false;

			CaretPositionDialog caretPositionDialog = new CaretPositionDialog( );
			caretPositionDialog.InitializeDialog( rt );

			System.Windows.Forms.Form frmParent = null;
			try
			{
				frmParent = this.GetForm( );
			}
			catch {}

			try
			{
				if ( frmParent == null )
					caretPositionDialog.ShowDialog( );
				else
					caretPositionDialog.ShowDialog( frmParent );
			}
			catch{}

			statusBar.FireEvent( StatusBarEventIds.AfterDisplayCharacterPositionDialog, new PanelEventArgs( this ) );

			return true;
		}
		#endregion //ShowCaretPositionDialog

        #region CreateAccessibilityInstance
        
        /// <summary>
        /// Creates the accessibility instance for this panel.
        /// </summary>
        /// <returns>UltraStatusPanelAccessibleObject</returns>
        protected virtual AccessibleObject CreateAccessibilityInstance()
        {
            // Use the statusbars accessibility object to create an instance
            // and return that.
            //
            if ( this.UltraStatusBar != null )
                return this.UltraStatusBar.CreateAccessibilityInstance ( this );
            else
                return new UltraStatusPanelAccessibleObject( this ).AccessibleObject;

        }
        #endregion //CreateAccessibilityInstance

		#region UltraStatusPanelAccessibleObject

		/// <summary>
		/// An AccessibleObject that extends UltraStatusPanel Display.
		/// </summary>
		public class UltraStatusPanelAccessibleObject : AccessibleObjectWrapper
		{
			private UltraStatusPanel panel;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="panel">The target UltraStatusPanel</param>
			public UltraStatusPanelAccessibleObject( UltraStatusPanel panel )
			{
				this.panel = panel;
			}

			#region System Overrides

			#region GetMarshallingControl

			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.panel.UltraStatusBar;
			}

			#endregion //GetMarshallingControl

			#region GetChild

			/// <summary>
			/// Returns the specified child of the AccessibleObject.
			/// </summary>
			/// <param name="index">Zero-based index of the child.</param>
			public override AccessibleObject GetChild(int index)
			{

				UIElement element = this.panel.UIElement;
				

				if ( element != null && element.HasChildElements )
				{
					int i = 0;
					foreach ( UIElement uiElement in element.ChildElements )
					{
						// Only accessible child elements are counted, so the indexes here match
						// GetChildCount.
						if ( uiElement != null && uiElement.IsAccessibleElement )
						{
							if ( i == index )
								return uiElement.AccessibilityInstance;

							i++;
						}
					
					}
				}	

				return base.GetChild (index);
			}
			#endregion //GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			public override int GetChildCount()
			{
				// Access the panel's element instead of creating one.
				int count = 0;
				UIElement element = this.panel.UIElement;

				if ( element != null && element.HasChildElements )
				{
					foreach ( UIElement uiElement in element.ChildElements )
					{
						if ( uiElement != null && uiElement.IsAccessibleElement )
							count++;
					}
				}

				return count;
			}
			#endregion //GetChildCount

			#region HitTest

			/// <summary>
			/// Retrieves the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">Screen x co-ordinate.</param>
			/// <param name="y">Screen y co-ordinate.</param>
			public override AccessibleObject HitTest(int x, int y)
			{
				UIElement element = this.panel.UIElement;
				if ( null != element )
					return element.HitTest( x, y );

				return null;
			}
			#endregion //HitTest

			#region Navigate

			/// <summary>
			/// Navigates to another object.
			/// </summary>
			/// <param name="navdir">Direction to navigate.</param>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch ( navdir )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
						return null;

					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						if ( this.panel.UltraStatusBar == null )
							return null;

						int index = this.panel.Index;

						// The first panel has no previous sibling.
						if ( index == 0 )
							return null;

						return this.panel.UltraStatusBar.Panels[ index - 1 ].AccessibilityObject;

					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						if ( this.panel.UltraStatusBar == null )
							return null;

						index = this.panel.Index;

						if ( index < this.panel.UltraStatusBar.Panels.Count - 1 )
							return this.panel.UltraStatusBar.Panels[ index + 1 ].AccessibilityObject;
				
						// If this is the last panel, then we should get to the left over area
						// which we'll do by returning the sizing grip.
						//
						else if ( index == this.panel.UltraStatusBar.Panels.Count - 1 )
						{
							UIElement childElem = this.panel.UltraStatusBar.UIElement.GetDescendant( typeof( SizeGripUIElement ) );
							
							if ( null != childElem )
								return childElem.AccessibilityInstance;

							return null;
						}
				
						break;
				}

				return base.Navigate (navdir);
			}
			#endregion //Navigate
		

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action for the control.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.panel.DoDefaultAction( );
			}
			#endregion //DoDefaultAction

			#region DefaultAction
			
			/// <summary>
			/// Returns the default action of the panel.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return this.panel.DefaultAction;
				}
			}
			#endregion //DefaultAction

			#region Bounds

			/// <summary>
			/// Returns object bounds in screen coordinates.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UIElement element = panel.UIElement;
					Control ctrl = element == null ?
						null : element.Control;

					if ( null != ctrl && ctrl.IsDisposed == false && ctrl.Disposing == false )
						return  ctrl.RectangleToScreen( element.Rect );

					return Rectangle.Empty;
				}
			}
			#endregion //Bounds

			#region KeyboardShortcut

			/// <summary>
			/// Returns the keyboard shortcut for the stateButton and button panel. This is based on the first mnemonic character in the text of the panel.
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					switch ( this.panel.Style )
					{
						case PanelStyle.Button:
						case PanelStyle.StateButton:
						{
							char firstChar = Infragistics.Win.Utilities.GetFirstMnemonicChar( this.panel.DisplayText );
							if ( firstChar != '\0' )
								return new string( firstChar, 1 );
						}
							break;
					}

					return null;
				}
			}
			#endregion //KeyboardShortcut

			#region Name

			/// <summary>
			/// Gets or sets the accessible name of the UltraStatusPanel. If not set, will return 
			/// the DisplayText of the object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( name == null )
					{
						if ( this.panel.AccessibleName != null )
							name = this.panel.AccessibleName;
						else
							name = Infragistics.Win.Utilities.StripMnemonics( this.panel.DisplayText );
					}

					return name;
				}

				set
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region Parent

			/// <summary>
			/// Returns the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					if ( this.panel.UltraStatusBar == null )
						return null;

					return ((Control) this.panel.UltraStatusBar).AccessibilityObject;
				}
			}
			#endregion //Parent

			#region Role

			/// <summary>
			/// Returns the role of this accessible object, which is based on the panel style.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					switch ( this.panel.Style )
					{
						case PanelStyle.AutoStatusText:
						case PanelStyle.CharacterPosition:
						case PanelStyle.CursorPosition:
						case PanelStyle.Date:
						case PanelStyle.KeyState:
						case PanelStyle.Text:
							return AccessibleRole.StaticText;

						case PanelStyle.Marquee:
							return AccessibleRole.StaticText;

						case PanelStyle.Time:
							return AccessibleRole.Clock;

						case PanelStyle.ControlContainer:
							return AccessibleRole.Pane;

						case PanelStyle.MDIList:
							return AccessibleRole.Grouping;

						case PanelStyle.Progress:
							return AccessibleRole.ProgressBar;

						case PanelStyle.Button:
							return AccessibleRole.PushButton;

						case PanelStyle.StateButton:
							return AccessibleRole.CheckButton;
					}

					return AccessibleRole.None;
				}
			}
			#endregion //Role

			#region State

			/// <summary>
			/// Gets the state of this accessible object. Certain bits are based on the style of the panel -- e.g. toggling the marqueed bit if marquee panel is marquee'ing.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

                    UltraStatusBar statusBar = this.panel.UltraStatusBar;
                    UIElement element = this.panel.UIElement;

					switch ( this.panel.Style )
					{
						case PanelStyle.Marquee:

							if ( this.panel.MarqueeInfo.IsActive )
								state |= AccessibleStates.Marqueed;

							break;
						case PanelStyle.StateButton:

							if ( this.panel.Checked )
								state |= AccessibleStates.Checked;

							break;
					}

					// Invisible takes precedence over Offscreen; Offscreen means the element is
					// missing or fully clipped.
					if ( this.panel.Visible == false || statusBar == null || statusBar.Visible == false )
						state |= AccessibleStates.Invisible;
					else if ( element == null || element.ClipRect.Size.IsEmpty )
						state |= AccessibleStates.Offscreen;

					if ( this.panel.Enabled == false|| statusBar == null || statusBar.Enabled == false )
						state |= AccessibleStates.Unavailable;

					// Sizeable needs both an Adjustable panel and a bar that allows resizing.
					if ( this.panel.SizingMode == PanelSizingMode.Adjustable && 
                        null != statusBar && statusBar.ResizeStyle != ResizeStyle.None )
						state |= AccessibleStates.Sizeable;

					if ( element != null && panel.IsButtonStyle )
					{
						PanelButtonUIElement buttonElement =  
							element.GetDescendant( typeof( PanelButtonUIElement ) ) as PanelButtonUIElement;

						if ( null != buttonElement && buttonElement.IsMouseDown )
							state |= AccessibleStates.Pressed;
					}

					return state;
				}
			}
			#endregion //State

			#region Value

			/// <summary>
			/// Gets the value of this panel -- this will be the current value of the progress bar panel.
			/// </summary>
			public override string Value
			{
				get
				{
					PanelStyle style = this.panel.Style;

					switch (style)
					{
						case PanelStyle.Progress:
							// This reads the field directly, so it assumes the progress info was
							// already created through ProgressBarInfo.
							return this.panel.progressBarInfo.Value.ToString();
					}

					return null;
				}
				set{}
			}
			#endregion //Value
	
			#endregion	//System Overrides
		}
		#endregion //UltraStatusPanelAccessibleObject

		#endregion //Public Methods

		#region Public Properties

		#region UltraStatusBar

		/// <summary>
		/// Returns a reference to the owning <see cref="UltraStatusBar"/>.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraStatusBar UltraStatusBar
        {
			get
			{
				return this.owningControl;
            }
        }
		#endregion //UltraStatusBar

		#region UIElement

		/// <summary>
		/// Returns a reference to the UIElement associated with the object. 
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public PanelUIElement UIElement
		{
			get
			{
				UltraStatusBar statusBar = owningControl;
				if ( null == statusBar )
					return null;

				// Panel elements carry the panel as context, which is how the right one is found
				// among the bar's descendants.
				return (PanelUIElement)statusBar.UIElement.GetDescendant( typeof( PanelUIElement ), this );
			}
		}
		#endregion //UIElement

		#region Appearance

		/// <summary>
		/// Returns or sets the <see cref="AppearanceBase"/> object that controls the default appearance of the <see cref="UltraStatusPanel"/>.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The appearance collection is reattached on every read, so a panel that was
				// created detached picks up the bar's collection.
				if ( this.owningControl != null )
					this.appearanceHolder.Collection = this.owningControl.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
                // check to see if the value is different
				if ( null == this.appearanceHolder || false == this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.owningControl != null )
						this.appearanceHolder.Collection = this.owningControl.Appearances;

					this.appearanceHolder.Appearance = value;

					{
						if ( PanelSizingMode.Automatic == this.sizingMode )
						{
							this.DirtyText( );
							this.DirtyImage( );
						}
					}

					this.NotifyPropChange( StatusBarPropertyIds.Appearance );
				}
			}
		}

        /// <summary>
        /// Returns true if an appearance has been created.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
        /// Returns true if the appearance should be serialzed by the code-dom.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
        /// Resets the appearance to its default state
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
                this.NotifyPropChange( StatusBarPropertyIds.Appearance );
			}
		}

		#endregion //Appearance

		#region OnWidth

		/// <summary>
		/// Returns or sets the width of the panel in pixels.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Width")]
		[DefaultValue(WidthDefault)]
		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				// The equality check comes before range validation and the design-time check, so
				// assigning the current value never throws.
				if (this.width == value)
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_13"));

				this.VerifyCanBeModified( );

				this.width = value;

                if ( this.UltraStatusBar != null )
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal ( AccessibleEvents.LocationChange, Index );

				this.NotifyPropChange( StatusBarPropertyIds.Width );
			}
		}

		/// <summary>
		/// Returns the width of the panel after it has been calculated based on the current state of the object.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int WidthResolved
		{
			get
			{

				UltraStatusBar sb = this.owningControl;
				if ( null == sb )
					return this.width;

				UIElement element = this.UIElement;
				if ( null == element )
					return this.width;

				// update the panel element if necessary
				element.VerifyChildElements();

				return element.Rect.Width;			
			}
		}

        #region AutoSizeWidth

		/// <summary>
		/// Gets the autosized width of the panel. This is generally used when the <see cref="SizingMode"/> of the <see cref="UltraStatusBar"/> is set to Automatic.
		/// </summary>
		/// <seealso cref="Width"/>
		/// <seealso cref="SizingMode"/>
		/// <seealso cref="UltraStatusBar.SizingMode"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
        public int AutoSizeWidth
        {
            get
            {
                // Styles that cannot autosize, and panels without a bar, report the fixed Width.
                if ( null == this.UltraStatusBar || false == this.CanAutoSize )
                    return this.width;

				// Based on the data that has been so far used to create the panel get an appropriate width
                this.UpdateAutoSizeInfo( );

                AppearanceData appData = new AppearanceData( );
                AppearancePropFlags flags = 
                    AppearancePropFlags.ImageHAlign |
                    AppearancePropFlags.ImageVAlign;
                this.ResolveAppearance( ref appData, ref flags );

                // Create a flags combination from the alignment of the associated appearance
                ContentAlignment calignment = AppearanceData.ContentAlignmentFromHVAlign( appData.ImageHAlign, appData.ImageVAlign );         

                int width = 0;

                if ( this.IsButtonStyle )
                {
                    // MDIList is measured as a check-box button, like a state button.
                    UIElementButtonType uiEelementButtonType = this.IsStateButtonStyle ? UIElementButtonType.CheckBox : UIElementButtonType.Normal;

                    // Use calculate button image and text to include the button padding (3,3)
                    width = ImageAndTextUIElement.CalculateButtonImageAndTextSize( this.autoSizeImage, this.autoSizeText, Size.Empty, Size.Empty, Size.Empty, false,
                        this.UltraStatusBar.ButtonStyleResolved,
                        uiEelementButtonType,
                        Border3DSide.All, calignment ).Width;

                    // If padding has been set on the panel add it
                    if ( false == this.Padding.IsEmpty )
                    {
                        // Button panels show borders only when padding is set (see
                        // BorderStyleResolved), so border widths are added only in that case.
                        UIElementBorderWidths uiBorderWidths = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All );
						width += uiBorderWidths.Left + uiBorderWidths.Right;
                    }

                }
                else
                {
                    width = ImageAndTextUIElement.CalculateImageAndTextSize( this.autoSizeImage, this.autoSizeText, Size.Empty, Size.Empty, Size.Empty, false,
                        this.BorderStyleResolved, Border3DSide.All, calignment ).Width;
                }

                // Add the padding because we don't want the panel to be rendered too
                // close to the borders and so to allow some room at design time to
                // type some text.
                // 
                if ( this.Padding.Width > 0 )
                    width += this.padding.Width * 2;

                // The autosized width never drops below MinWidth.
                if ( width < this.MinWidth )
                    return this.MinWidth;
                
                return width;
            }
        }

		private void UpdateAutoSizeInfo( )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.ResolveAppearance( ref appData, ref flags );

			// Progress panels never reserve image space.
			if ( Style == PanelStyle.Progress )
				this.autoSizeImage = Size.Empty;
			else if ( this.autoSizeImage == Size.Empty )
				this.autoSizeImage = ImageAndTextUIElement.CalculateImageSize( appData.GetImage( this.UltraStatusBar.ImageList ), this.UltraStatusBar.ScaleImages, this.UltraStatusBar.ScaledImageSize, false );

			if ( this.autoSizeText == Size.Empty )
			{
				ImageAndTextUIElement.MeasureStringDelegate measureDel = null;
				// Styles whose text changes at run time are measured over their possible values;
				// other styles measure the current DisplayText.
				switch ( this.Style )
				{
					case PanelStyle.AutoStatusText:
					case PanelStyle.Date:
					case PanelStyle.KeyState:
					case PanelStyle.Marquee:
					case PanelStyle.Time:
						measureDel = new ImageAndTextUIElement.MeasureStringDelegate( this.MeasurePanelText );
						break;
				}

				this.autoSizeText = ImageAndTextUIElement.CalculateTextSize( this.DisplayText, this.HotKeyPrefix, false, this.UltraStatusBar, ref appData, measureDel );
			}
		}

        private System.Drawing.Text.HotkeyPrefix HotKeyPrefix
        {
            get
            {
                if ( this.Style == PanelStyle.Button || this.Style == PanelStyle.StateButton )
                {
                    UltraStatusBar statusBar = this.UltraStatusBar;
				    if ( null != statusBar && statusBar.UseMnemonic )
					    return System.Drawing.Text.HotkeyPrefix.Show;
			    }

                return System.Drawing.Text.HotkeyPrefix.None;
            }
        }

        #endregion //AutoSizeWidth

        #region ImageAndTextSize

        internal Size ImageAndTextSize
        {            
            get
            {
                this.UpdateAutoSizeInfo( );

                AppearanceData appData = new AppearanceData( );
                AppearancePropFlags flags = 
                    AppearancePropFlags.ImageHAlign |
                    AppearancePropFlags.ImageVAlign;
                this.ResolveAppearance( ref appData, ref flags );

                // Create a flags combination from the alignment of the associated appearance
                ContentAlignment calignment = AppearanceData.ContentAlignmentFromHVAlign( appData.ImageHAlign, appData.ImageVAlign );

                return ImageAndTextUIElement.CalculateImageAndTextSize( this.autoSizeImage, this.autoSizeText, Size.Empty, Size.Empty, Size.Empty, false,
                    UIElementBorderStyle.None, Border3DSide.All, calignment );
            }
        }
        
        #endregion //ImageAndTextSize

        #region MinWidth

		/// <summary>
		/// Returns or sets the minimum width in pixels of the panel when using automatic sizing.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_MinWidth")]
		[DefaultValue( MinWidthDefault )]
		public int MinWidth
		{
			get
			{
				return this.minWidth;
			}
			set
			{
				if ( value == this.minWidth )
					return;
				
				this.VerifyCanBeModified( );

                this.minWidth = value;
				this.NotifyPropChange( StatusBarPropertyIds.MinWidth );
			}
		}
		#endregion // MinWidth
		#endregion //OnWidth

		#region ForceApplyResources

		/// <summary>
		/// Names the sub-objects of the panel to which the designer applies localized resources; the designer code sets it, and it changes nothing at run time.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("")]
		public string ForceApplyResources
		{
			get { return this.forceApplyResources; }
			set { this.forceApplyResources = value == null ? string.Empty : value; }
		}

		private string forceApplyResources = string.Empty;

		#endregion ForceApplyResources

		#region ToolTipText

		/// <summary>
		/// Returns or sets the ToolTip that the user sees when the cursor hovers over the panel.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_ToolTipText")]
		[DefaultValue("")]
		[Localizable( true )]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if (value == this.toolTipText)
					return;

				this.VerifyCanBeModified( );
                
				this.toolTipText = value;
				this.NotifyPropChange( StatusBarPropertyIds.ToolTipText );
			}
		}
		#endregion //ToolTipText

		#region Style
		
		/// <summary>
		/// Returns or sets a value indicating the type of panel this is.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Style")]
		[DefaultValue(PanelStyle.Text)]
		public PanelStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if (this.style == value)
					return;

				if ( false == Enum.IsDefined( typeof(PanelStyle), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof( PanelStyle ));

				this.VerifyCanBeModified( );

				// Unhook and unparent must run before the style changes, because both branch on
				// the style the control was hooked under.
				this.UnhookControl( );
				
				// Unparent the custom control 
				this.UnparentCustomControl();
				
				// The control is then hooked and parented according to the new style.
				this.style = value;
				// hook the specified control
				this.HookControl( );

				// reparent the custom control
				this.ParentCustomControl();

				// clear our current text
				this.UpdateDisplayText( null );
                
				this.DirtyText( );
				this.DirtyImage( );

                // only reset if the panel is marquee'ing - this avoids a redundant dirty notification
                if (value == PanelStyle.Marquee && this.marqueeInfo != null)
                    this.marqueeInfo.ResetMarquee();


				this.NotifyPropChange( StatusBarPropertyIds.Style );
			}
		}
		#endregion //Style
        
		#region BorderStyle

		/// <summary>
		/// Returns or sets a value indicating the border style of the panel.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_BorderStyle")]
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if (this.borderStyle == value)
					return;

				if ( false == Enum.IsDefined( typeof(UIElementBorderStyle), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof( UIElementBorderStyle ));

				this.VerifyCanBeModified( );

				this.borderStyle = value;

                // Dirty property caches.
                StyleUtils.DirtyCachedPropertyVals( this.UltraStatusBar );							    
                this.DirtyCachedPropertyValues();

				this.NotifyPropChange( StatusBarPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Returns the resolved border style of the panel.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				
				// The panel styles for button/state button should not render borders
				// unless padding has been set.
				//
				if ( ( this.Style == PanelStyle.Button ||
					this.Style == PanelStyle.StateButton ) &&
					 this.Padding == Size.Empty )
					return UIElementBorderStyle.None;


				if ( this.UltraStatusBar != null )
				{
                    UIElementBorderStyle resolved;
					

					// Cache the resolved border style.
					//
					if ( this.cachedBorderStyle == null )
					{
						// An explicit bar-level panel border style overrides the view-style
						// default.
						if ( this.UltraStatusBar.BorderStylePanel != UIElementBorderStyle.Default )
						{
                            resolved = this.UltraStatusBar.BorderStylePanel;
                        }
                        else
                        {
                            switch (this.UltraStatusBar.ViewStyleResolved)
                            {
                                case ViewStyle.Office2007:
                                    resolved = UIElementBorderStyle.None; 
                                    break; 
                                case ViewStyle.Office2003:
                                    // Do what office 2003 is doing.
                                    // 
                                    resolved = UIElementBorderStyle.Solid; 
                                    break; 
                                case ViewStyle.VisualStudio2005:
                                    resolved = UIElementBorderStyle.Solid; 
                                    break; 
                                default:
                                    resolved = UIElementBorderStyle.Solid; 
                                    break; 
                            }
						}											           	                    

					    this.cachedBorderStyle = StyleUtils.CachePropertyValue( this.UltraStatusBar, this.BorderPropId, 
                            UIRole.BorderStyle, this.borderStyle, UIElementBorderStyle.Default, resolved ); 
					}
					resolved = (UIElementBorderStyle)this.cachedBorderStyle;

                    return DrawUtility.AdjustBorderStyle(resolved, this.UIElement);
                }

				// A detached panel resolves Default to Solid.
				return DrawUtility.AdjustBorderStyle( this.borderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.borderStyle, this.UIElement );
			}
		}
		#endregion //BorderStyle

        #region Index
		/// <summary>
		/// Returns or sets a value indicating the index of the panel within the <see cref="UltraStatusBar"/>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Index")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[RefreshProperties( RefreshProperties.All )]
        public int Index
		{
            get
            {
                // A panel outside any collection reports -1.
                if ( this.owningCollection == null )
                    return -1;

                return this.owningCollection.IndexOf( this );
            }
            set
			{
                // Negative indexes are rejected before checking for a collection, so a negative
                // value always gives ArgumentOutOfRangeException.
                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_14") );

                if ( this.owningCollection == null )
                    throw new NotSupportedException( SR.GetString("LE_V2_Exception_15") );

                if ( this.owningCollection.IndexOf( this ) == value )
                    return;

				this.VerifyCanBeModified( );

                ((IList)this.owningCollection)[ value ] = this;

                if ( this.UltraStatusBar != null )
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal ( AccessibleEvents.Reorder );

				this.NotifyPropChange( StatusBarPropertyIds.Index );
			}
		}
        #endregion //Index

		#region Control

		/// <summary>
        /// Returns or sets the <see cref="System.Windows.Forms.Control"/> of the panel. This is only used when the panel is of type <see cref="PanelStyle.ControlContainer"/> or <see cref="PanelStyle.CharacterPosition"/>.
		/// </summary>
		/// <seealso cref="PanelStyle"/>
        [LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Control")]
		[DefaultValue(null)]
		[System.ComponentModel.TypeConverter(typeof(Infragistics.Win.UltraWinStatusBar.Design.PanelControlConverter))]
		[System.ComponentModel.MergableProperty(false)]
		public System.Windows.Forms.Control Control
		{
			get
			{
				return this.control;
			}
			set
			{
				if (this.control == value)
					return;

				// The old control is unhooked and unparented before the field changes; the new one
				// is parented before it is hooked.
				this.UnhookControl( );
				this.UnparentCustomControl();

				this.VerifyCanBeModified( );

				this.control = value;

				this.ParentCustomControl();

				// hook the specified control
				this.HookControl( );

				this.NotifyPropChange( StatusBarPropertyIds.Control );
			}
		}
		#endregion //Control

		#region Text
		/// <summary>
		/// Returns or sets the text displayed in the panel.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Text")]
		[DefaultValue("")]
		[Localizable( true )]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				// Null is stored as an empty string, so assigning null to empty text does nothing.
				if (this.text == value || ( null == value && this.text == string.Empty ))
					return;

				this.VerifyCanBeModified( );
				
				if ( value == null )
					this.text = string.Empty;
				else
					this.text = value;
				
				this.DirtyText( );

                if ( this.UltraStatusBar != null )
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal ( AccessibleEvents.NameChange, Index );

				this.NotifyPropChange( StatusBarPropertyIds.Text );
			}
		}


		/// <summary>
		/// Returns the actual text displayed in the panel -- based on the Style and Text properties of the panel. This property is for read-only purposes only.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string DisplayText
		{
			get
			{
				// Date and Time text is formatted from the clock on every read.
				switch (style)
				{
					case PanelStyle.Date:
					case PanelStyle.Time:
						return this.FormatDateTime(System.DateTime.Now);
					case PanelStyle.ControlContainer:
						return string.Empty;
					case PanelStyle.Progress:
						return UltraProgressBar.FormatText( this.ProgressBarInfo, null );
					case PanelStyle.KeyState:
						// DisplayStyle is consulted only while the key is off; when not
						// ChangeText, the on text is shown in both states.
						if (this.KeyStateInfo.Toggled)
							return this.KeyStateInfo.OnTextResolved;
						else if (this.KeyStateInfo.DisplayStyle == KeyStateDisplayStyle.ChangeText)
							return this.KeyStateInfo.OffTextResolved;
						else
							return this.KeyStateInfo.OnTextResolved;
                    case PanelStyle.AutoStatusText:
                    case PanelStyle.CharacterPosition:
                    case PanelStyle.CursorPosition:
                        // A pending caret, mouse or status text wins; an empty one falls back to
                        // Text.
                        return this.displayText != null && this.displayText.Length > 0 ? this.displayText : this.text;
						
					case PanelStyle.Marquee:
						return this.MarqueeInfo.CurrentText;
                    default:
                        return this.text;
				}
			}
		}


		#endregion //Text

		#region Visible
		/// <summary>
		/// Determines whether the panel is visible within the status bar.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Visible")]
		[DefaultValue(true)]
		public bool Visible
		{
			get
			{
				return this.visible;				
			}
			set
			{
				if (this.visible == value)
					return;
                
				this.VerifyCanBeModified( );

				this.visible = value;

				if ( this.UltraStatusBar != null )
				{
					if ( value )
						this.UltraStatusBar.AccessibilityNotifyClientsInternal ( AccessibleEvents.Show, Index );
					else
						this.UltraStatusBar.AccessibilityNotifyClientsInternal ( AccessibleEvents.Hide, Index );
				}

				this.NotifyPropChange( StatusBarPropertyIds.Visible );
			}
		}
		#endregion //Visible

		#region Enabled
		/// <summary>
		/// Determines whether the panel is enabled and can take focus and hot clicks.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Enabled")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (this.enabled == value)
					return;

				this.VerifyCanBeModified( );

				this.enabled = value;
				this.NotifyPropChange( StatusBarPropertyIds.Enabled );
			}
		}
		#endregion //Enabled

		#region SizingMode

		/// <summary>
		/// Returns or sets a value indicating the autosizing behavior of a panel.
		/// </summary>
		/// <seealso cref="PanelSizingMode"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraStatusPanel_P_SizingMode")]
		[DefaultValue(PanelSizingMode.Fixed)]
		public PanelSizingMode SizingMode
		{
			get
			{
				return this.sizingMode;
			}
			set
			{
				if (this.sizingMode == value)
					return;

				if ( false == Enum.IsDefined( typeof( PanelSizingMode ), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(PanelSizingMode));

				this.VerifyCanBeModified( );

				// Reset the autosize info cache if we are switching in and out of marquee style.
				// 
				if ( PanelStyle.Marquee == this.Style )
					this.DirtyText( );

				this.sizingMode = value;
				
				this.NotifyPropChange( StatusBarPropertyIds.SizingMode );
			}
		}
		#endregion //SizingMode

		#region CharacterPositionFormat

		/// <summary>
		/// Returns or sets the display format used for the panel if this panel is displaying the <see cref="PanelStyle.CharacterPosition"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property accepts the following tokens that will be replaced in a manner that is similar to String.Format:</p>
		/// <p class="body"><b>[line]</b> - Line containing the caret is replaced.</p>
		/// <p class="body"><b>[char]</b> - Character position of the caret is replaced.</p>
		/// <p class="body"><b>[linecount]</b> - Number of lines within the control is replaced.</p>
		/// <p class="body"><b>[charcount]</b> - Number of characters within the control is replaced.</p>
		/// </remarks>
		/// <seealso cref="CursorPositionFormat"/>
		/// <seealso cref="PanelStyle"/>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_CharacterPositionFormat")]
		[Localizable( true )]
		public string CharacterPositionFormat
		{
			get
			{
				return null == this.characterPositionFormat ? string.Empty : this.characterPositionFormat;
			}
			set
			{
				if (this.characterPositionFormat == value)
					return;

				this.VerifyCanBeModified( );

				this.characterPositionFormat = value;

				// A format change is applied immediately to a caret panel by recomputing its text.
				if ( this.style == PanelStyle.CharacterPosition )
				{
					this.DirtyText( );
					this.UpdateSelectionDisplayText( this.Control as System.Windows.Forms.RichTextBox );
				}

				this.NotifyPropChange( StatusBarPropertyIds.CharacterPositionFormat );
			}
		}
        /// <summary>
        /// Returns true if the CharacterPositionFormat should be serialized by the code-dom designer.
        /// </summary>
        protected bool ShouldSerializeCharacterPositionFormat()
        {
            return this.characterPositionFormat != CharacterPositionFormatDefault;
        }

        /// <summary>
        /// Resets the CharacterPositionFormat to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetCharacterPositionFormat()
        {
            this.CharacterPositionFormat = CharacterPositionFormatDefault;
        }
		#endregion //CharacterPositionFormat

		#region CursorPositionFormat
		
		/// <summary>
		/// Returns or sets the display format used for the panel if this panel is displaying the <see cref="PanelStyle.CursorPosition"/> information.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property accepts the following tokens that will be replaced in a manner that is similar to String.Format:</p>
		/// <p class="body"><b>[X]</b> - X co-ordinate of the cursor is replaced.</p>
		/// <p class="body"><b>[Y]</b> - Y co-ordinate of the cursor is replaced.</p>
		/// <p class="body"><b>[Width]</b> - Width of the control containing the cursor is replaced.</p>
		/// <p class="body"><b>[Height]</b> - Height of the control containing the cursor is replaced.</p>
		/// </remarks>
		/// <seealso cref="CharacterPositionFormat"/>
		/// <seealso cref="PanelStyle"/>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_CursorPositionFormat")]
		[DefaultValue(UltraStatusPanel.CursorPositionFormatDefault)]
		[Localizable( true )]
		public string CursorPositionFormat
		{
			get
			{
				return cursorPositionFormat == null ? string.Empty : cursorPositionFormat;
			}
			set
			{
				if ( this.cursorPositionFormat == value )
					return;
				
				this.VerifyCanBeModified( );

				this.cursorPositionFormat = value;
				
				if ( this.style == PanelStyle.CursorPosition )
					this.DirtyText( );

				this.NotifyPropChange( StatusBarPropertyIds.CursorPositionFormat );
			}
		}
		#endregion //CursorPositionFormat

		#region DateTimeFormat

		/// <summary>
		/// Specifies the date/time format that is used when the date or time is displayed in a panel.
		/// </summary>
		/// <value>
		/// A <b>string</b> specifying the format of the date.
		/// </value>
		/// <remarks>
		/// <p class="body">The default value is an empty string, which tells the control to use some built-in defaults.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_DateTimeFormat")]
		[DefaultValue("")]
		[Localizable( true )]
		public string DateTimeFormat
		{
			get
			{
				return null == this.dateTimeFormat ? string.Empty : this.dateTimeFormat;
			}
			set
			{
				if (this.dateTimeFormat == value)
					return;

				this.VerifyCanBeModified( );

				this.dateTimeFormat = value;

				if ( this.Style == PanelStyle.Date || this.Style == PanelStyle.Time )
					this.DirtyText( );

				this.NotifyPropChange( StatusBarPropertyIds.DateTimeFormat );
			}
		}
		#endregion //DateTimeFormat

		#region ProgressBarInfo
		/// <summary>
		/// Returns a <see cref="Infragistics.Win.UltraWinProgressBar.ProgressBarInfo"/> object that controls the appearance of the progress bar.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_ProgressBarInfo")]
		public ProgressBarInfo ProgressBarInfo
		{
			get
			{
				if (this.progressBarInfo == null)
				{
					this.progressBarInfo = new ProgressBarInfo();
					this.progressBarInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					// New progress info inherits the panel's format provider; later changes are
					// passed on by the FormatInfo setter.
					this.progressBarInfo.FormatInfo = this.FormatInfo;

					if ( this.owningControl != null )
					{
						this.progressBarInfo.InitAppearances( this.owningControl.Appearances );
                        this.progressBarInfo.ComponentRole = this.owningControl.ComponentRole;
					}
				}

				return this.progressBarInfo;
			}
		}

        /// <summary>
        /// Returns true if the ProgressBarInfo should be serialized by the code-dom designer.
        /// </summary>
        protected bool ShouldSerializeProgressBarInfo()
        {
            return this.progressBarInfo != null && this.progressBarInfo.ShouldSerialize();
        }

        /// <summary>
        /// Resets the ProgressBarInfo to its default state.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetProgressBarInfo()
        {
            if (this.progressBarInfo != null)
                this.progressBarInfo.Reset();
        }
		#endregion //ProgressBarInfo

		#region KeyStateInfo
        /// <summary>
        /// Returns a <see cref="KeyStateInfo"/> object that controls the appearance of the panel if it is set to <see cref="PanelStyle.KeyState"/>
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_KeyStateInfo")]
		public KeyStateInfo KeyStateInfo
        {
			get
			{
				if (this.keyStateInfo == null)
				{
					this.keyStateInfo = new KeyStateInfo();
					this.keyStateInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					// The state is read when the info is first created so it matches the keyboard
					// at once.
					this.keyStateInfo.Toggled = KeyStateManager.GetKeyState( this.keyStateInfo.Key );
				}

				return this.keyStateInfo;
			}
		}

		/// <summary>
        /// Returns true if the KeyStateInfo should be serialized by the code-dom designer.
		/// </summary>
		protected bool ShouldSerializeKeyStateInfo()
		{
			return this.keyStateInfo != null && this.keyStateInfo.ShouldSerialize();
		}

		/// <summary>
        /// Resets the KeyStateInfo to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetKeyStateInfo() 
		{                     
			if (this.keyStateInfo != null)
				this.keyStateInfo.Reset();
		}
		#endregion //KeyStateInfo

		#region Padding

		/// <summary>
		/// Returns or sets the padding of the individual panel. Padding is displayed in pixels and applies to the left and right borders within the panel.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Padding")]
		public System.Drawing.Size Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				if (this.padding == value)
					return;

				// Negative sizes are rejected in either dimension.
				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentException( SR.GetString("LE_V2_Exception_16") );
				
				this.VerifyCanBeModified( );

				this.padding = value;
				this.NotifyPropChange( StatusBarPropertyIds.Padding );
			}
		}
		/// <summary>
        /// Returns true if the Padding should be serialized by the code-dom designer.
		/// </summary>
		protected bool ShouldSerializePadding()
		{
			return this.padding != Size.Empty;
		}

		/// <summary>
        /// Resets the Padding to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPadding()
		{
            this.Padding = Size.Empty;
		}
		#endregion //Padding

		#region Checked
		/// <summary>
		/// Gets or sets a value indicating whether the state button panel is currently toggled on or off.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_Checked")]
		[DefaultValue(StateCheckedDefault)]
		public bool Checked
		{
			get
			{
				return this.stateChecked;
			}
			set
			{
				if (this.stateChecked == value)
					return;
				
				this.VerifyCanBeModified( );

				this.stateChecked = value;

				// Every change to Checked, from code or UI, raises ButtonClick.
				if ( this.UltraStatusBar != null )
					this.UltraStatusBar.FireEvent( StatusBarEventIds.ButtonClick, new PanelEventArgs( this ) );

				this.NotifyPropChange( StatusBarPropertyIds.Checked );
			}
		}
		#endregion //Checked

		#region Private Properties

		#region IsButtonStyle

		// Convenience function to check for either a button or state button panel.
		private bool IsButtonStyle
		{
			get
			{
				return (this.Style == PanelStyle.Button ||
						this.Style == PanelStyle.MDIList ||
						this.Style == PanelStyle.StateButton);
			}
		}
		#endregion //IsButtonStyle
        
		#region IsStateButtonStyle

		// Convenience function to check for a state button panel.
		private bool IsStateButtonStyle
		{
			get
			{
				return (this.Style == PanelStyle.MDIList ||
						this.Style == PanelStyle.StateButton);
			}
		}
		#endregion //IsStateButtonStyle

		#region SelectionChangedHandler
		
		private System.EventHandler SelectionChangedHandler
		{
			get
			{
				if ( this.selectionChangedHandler == null )
					this.selectionChangedHandler = new System.EventHandler( this.OnSelectionChanged );

				return this.selectionChangedHandler;
			}
		}
		#endregion //SelectionChangedHandler

		#region RichTextContentsResizedHandler
		
		private System.Windows.Forms.ContentsResizedEventHandler RichTextContentsResizedHandler
		{
			get
			{
				if ( this.contentsResizedHandler == null )
					this.contentsResizedHandler = new System.Windows.Forms.ContentsResizedEventHandler( this.OnRichTextContentsResized );

				return this.contentsResizedHandler;
			}
		}
		#endregion //RichTextContentsResizedHandler

		#region RichTextChangedHandler
		
		private System.EventHandler RichTextChangedHandler
		{
			get
			{
				if ( this.textChangedHandler == null )
					this.textChangedHandler = new System.EventHandler( this.OnRichTextChanged );

				return this.textChangedHandler;
			}
		}
		#endregion //RichTextChangedHandler

		#region MouseMoveHandler
		
		private System.Windows.Forms.MouseEventHandler MouseMoveHandler
		{
			get
			{
				if ( this.mouseMoveHandler == null )
					this.mouseMoveHandler = new System.Windows.Forms.MouseEventHandler( this.OnMouseMove );

				return this.mouseMoveHandler;
			}
		}
		#endregion //MouseMoveHandler

		#region MouseLeaveHandler
		
		private System.EventHandler MouseLeaveHandler
		{
			get
			{
				if ( this.mouseLeaveHandler == null )
					this.mouseLeaveHandler = new System.EventHandler( this.OnMouseLeave );

				return this.mouseLeaveHandler;
			}
		}
		#endregion //MouseLeaveHandler
		
		#region CanAutoSize
		
		private bool CanAutoSize
		{
			get
			{
				switch ( this.Style )
				{
					case PanelStyle.ControlContainer:
					case PanelStyle.MDIList:
						return false;

					case PanelStyle.Progress:
						// Progress panels autosize only while a label is shown, or while no
						// progress info has been created yet.
						return this.progressBarInfo == null || this.progressBarInfo.ShowLabel;
				}
				return true;
			}
		}
		#endregion //CanAutoSize

        #region MarqueeInfo
		/// <summary>
		/// Returns an MarqueeInfo object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusPanel_P_MarqueeInfo")]
		public MarqueeInfo MarqueeInfo
		{
			get
			{
				if (this.marqueeInfo == null)
				{
					this.marqueeInfo = new MarqueeInfo(this);
					this.marqueeInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.marqueeInfo;
			}
		}

		/// <summary>
		/// returns true if the MarqueeInfo should be serialized by the code-dom designer.
		/// </summary>
		protected bool ShouldSerializeMarqueeInfo()
		{
			return this.marqueeInfo != null && this.marqueeInfo.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MarqueeInfo to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMarqueeInfo() 
		{                     
			if (this.marqueeInfo != null)
				this.marqueeInfo.Reset();
		}
		#endregion //MarqueeInfo

		#region WrapText
		/// <summary>
		/// Gets/sets the wrap mode to be used for displaying the text. 
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusBar_P_WrapText")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean WrapText
		{
			get
			{
				return this.wrapText;
			}
			set
			{
				if (this.wrapText == value)
					return;

				if ( false == Enum.IsDefined( typeof(DefaultableBoolean), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));
				
				this.VerifyCanBeModified( );

				this.wrapText = value;
				this.NotifyPropChange( StatusBarPropertyIds.WrapText );
			}
		}
		#endregion //WrapText-

        #region FormatInfo
        /// <summary>
        /// Gets or sets the format provider for the appropriate panel style.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="FormatInfo"/> property controls culture settings for formatting panel elements.</p>
        /// <p class="body">The <see cref="FormatInfo"/> property can be set to one of the culture types provided in the <b>System.Globalization</b> namespace that support formatting, such as the <see cref="System.Globalization.CultureInfo"/> at run time or at design time using the CodeDom serializer infrastructure.</p>
        /// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IFormatProvider FormatInfo
        {
            get
            {
                return this.formatInfo;
            }
            set
            {
                if ( this.formatInfo == value )
                    return;

				this.VerifyCanBeModified( );

                this.formatInfo = value;
				
                this.DirtyText( );

				if ( this.progressBarInfo != null )
					this.progressBarInfo.FormatInfo = value;

				this.NotifyPropChange( StatusBarPropertyIds.FormatInfo );
            }
        }

        #endregion

        #region AccessibilityObject

        /// <summary>
        /// Gets the accessibility object for the panel.
        /// </summary>
        [Browsable( false )]	
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AccessibleObject AccessibilityObject
        {
            get 
            {
                // Created once and reused; later changes to the bar do not rebuild it.
                if ( this.accessibleObject == null )
                    this.accessibleObject = this.CreateAccessibilityInstance( );

                return this.accessibleObject;
            }
        }

        #endregion //AccessibilityObject	

        #region AccessibleDescription

        /// <summary>
        /// Gets/sets the description for the object used by accessibility clients.
        /// </summary>
        /// <value>The object description.</value>
        /// <remarks>If this property is not set then an approriate value will be determined based on the description of the underlying control.</remarks>
        [Localizable( true )] 
        [DefaultValue( null )]
        [LocalizedDescription("The description of the panel displayed by accessibility clients.")]
        [LocalizedCategory("Accessibility")]
        public string AccessibleDescription
        {
            get
            {
                return this.accessibleDescription;	
            }
                
            set 
            {
                if ( value == this.accessibleDescription )
                    return;

				this.VerifyCanBeModified( );
                
                this.accessibleDescription = value;

                if ( this.UltraStatusBar != null )
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal ( AccessibleEvents.DescriptionChange, Index );
            }
        }

        #endregion //AccessibleDescription

        #region AccessibleName

        /// <summary>
        /// Gets/sets the name for the object used by accessibility clients.
        /// </summary>
        /// <value>The object name.</value>
        /// <remarks>If this property is not set then an approriate value will be determined based on the display text of the panel.</remarks>
        [Localizable( true )] 
        [DefaultValue( null )]
        [LocalizedDescription("The name of the panel displayed by accessibility clients.")]
        [LocalizedCategory("Accessibility")]
        public string AccessibleName
        {
            get
            {
                return this.accessibleName;	
            }                
            set 
            {
                if (  value == this.accessibleName )
                    return;

                this.accessibleName = value;

                if ( this.UltraStatusBar != null )
                    this.UltraStatusBar.AccessibilityNotifyClientsInternal ( AccessibleEvents.NameChange, Index );
            }
        }

        #endregion //AccessibleName

		#region DefaultAction

		/// <summary>
		/// Gets the default action of the panel.
		/// </summary>
		protected virtual string DefaultAction
		{
			get
			{
				switch ( this.Style )
				{
					case PanelStyle.Button:
						return SR.GetString( "AccessibleActionPush");
					case PanelStyle.CharacterPosition:
						return SR.GetString("AccessibleActionShowCaretPosDialog");
					case PanelStyle.StateButton:
						return SR.GetString( this.Checked ? "AccessibleActionUncheck" : "AccessibleActionCheck" );
				}

				return null;
			}
		}
		#endregion //DefaultAction
        
		#region GdiDrawStringFlags

		private GdiDrawStringFlags GdiDrawStringFlags
		{
			get
			{
				return Infragistics.Win.DrawUtility.GetGdiDrawStringFlags( this.UltraStatusBar );
			}
		}
		#endregion //GdiDrawStringFlags
		#region UIRole
		
		/// <summary>
		/// Returns the UI role associated with the object.
		/// </summary>
        public Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				StyleUtils.Role role;

				switch(this.style)
				{
					case PanelStyle.AutoStatusText: role = StyleUtils.Role.PanelAutoStatusText; break;
					case PanelStyle.Button: role = StyleUtils.Role.PanelButton; break;
					case PanelStyle.CharacterPosition: role = StyleUtils.Role.PanelCharacterPosition; break;
					case PanelStyle.CursorPosition: role = StyleUtils.Role.PanelCursorPosition; break;
					case PanelStyle.ControlContainer: role = StyleUtils.Role.PanelControlContainer; break;
					case PanelStyle.Date: role = StyleUtils.Role.PanelDate; break;
					case PanelStyle.KeyState: role = StyleUtils.Role.PanelKeyState; break;
					case PanelStyle.Marquee: role = StyleUtils.Role.PanelMarquee; break;
					case PanelStyle.MDIList: role = StyleUtils.Role.PanelMdiList; break;
					case PanelStyle.Progress: role = StyleUtils.Role.PanelProgress; break;
					case PanelStyle.StateButton: role = StyleUtils.Role.PanelStateButton; break;
					case PanelStyle.Text: role = StyleUtils.Role.PanelText; break;
					case PanelStyle.Time: role = StyleUtils.Role.PanelTime; break;
					default: role = StyleUtils.Role.Panel; break;
				}

				return StyleUtils.GetRole( this.UltraStatusBar, role );
			}
		}
		#endregion //UIRole

        // To make it easier to get at the appropriate formatting constant, added 
        // this property.
        // 
        private StyleUtils.CachedProperty BorderPropId
        {
            get
            {
			    StyleUtils.CachedProperty propId;

			    switch(this.style)
			    {
				    case PanelStyle.AutoStatusText: propId = StyleUtils.CachedProperty.BorderPanelAutoStatusText ; break;
				    case PanelStyle.Button: propId = StyleUtils.CachedProperty.BorderPanelButton ; break;
				    case PanelStyle.CharacterPosition: propId = StyleUtils.CachedProperty.BorderPanelCharacterPosition ; break;
				    case PanelStyle.CursorPosition: propId = StyleUtils.CachedProperty.BorderPanelCursorPosition ; break;
				    case PanelStyle.ControlContainer: propId = StyleUtils.CachedProperty.BorderPanelControlContainer ; break;
				    case PanelStyle.Date: propId = StyleUtils.CachedProperty.BorderPanelDate ; break;
				    case PanelStyle.KeyState: propId = StyleUtils.CachedProperty.BorderPanelKeyState ; break;
				    case PanelStyle.Marquee: propId = StyleUtils.CachedProperty.BorderPanelMarquee ; break;
				    case PanelStyle.MDIList: propId = StyleUtils.CachedProperty.BorderPanelMdiList ; break;
				    case PanelStyle.Progress: propId = StyleUtils.CachedProperty.BorderPanelProgress ; break;
				    case PanelStyle.StateButton: propId = StyleUtils.CachedProperty.BorderPanelStateButton ; break;
				    case PanelStyle.Text: propId = StyleUtils.CachedProperty.BorderPanelText ; break;
				    case PanelStyle.Time: propId = StyleUtils.CachedProperty.BorderPanelTime ; break;
				    default: propId = StyleUtils.CachedProperty.BorderPanelText ; break;
			    }

			    return propId;
            }
        }

        // Inherited property which is used for the introspection. If true then propagating
        // DesignMode means that we need to unset this flag.
        // 
        internal bool Inherited
        {
            get
            {
                return this.inherited;
            }
            set
            {
                this.inherited = value;
            }
        }

        internal bool CanBeModified
        {
            get
            {
                return ! this.Inherited;
            }
        }


        // Helper property to check for DesignMode
        internal bool DesignMode
        {
            get { return this.owningControl != null && this.owningControl.IsDesignMode; }
        }

        internal void VerifyCanBeModified()
        {
            // Inherited panels are protected only at design time; at run time every change is
            // allowed.
            if ( ! this.DesignMode )
                return;

            if ( ! this.CanBeModified )
                throw new NotSupportedException( SR.GetString( "LE_CannotModifyInheritedObject" ) );
        }

		/// <summary>
		/// Returns or sets the NotificationBadgeSettings.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Panel_P_NotificationBadgeSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Notifications.NotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				if (null == this.notificationBadgeSettings)
				{
					this.notificationBadgeSettings = new Notifications.NotificationBadgeSettings();
					this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.notificationBadgeSettings;
			}
			set
			{
				if (this.notificationBadgeSettings != value)
				{
					// Subscriptions move from the old settings to the new ones, so only the
					// current settings raise changes.
					if (null != this.notificationBadgeSettings)
						this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.notificationBadgeSettings = value;

					if (null != this.notificationBadgeSettings)
						this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange(StatusBarPropertyIds.NotificationBadgeSettings);
				}
			}
		}

		/// <summary>
		/// Returns true if NotificationBadgeSettings should be serialized.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNotificationBadgeSettings
		{
			get
			{
				return this.notificationBadgeSettings != null;
			}
		}

		/// <summary>
		/// Serialization helper
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the NotificationBadgeSettings to its default state.
		/// </summary>
		public void ResetNotificationBadgeSettings()
		{
			// Resetting drops the settings object entirely rather than clearing its values.
			this.NotificationBadgeSettings = null;
		}

		/// <summary>
		/// Returns or sets the NotificationBadge's text.
		/// </summary>
        [Localizable(true)]
        [LocalizedDescription("LD_Panel_P_NotificationBadgeText")]
        [LocalizedCategory("LC_Appearance")]
		public string NotificationBadgeText
		{
            get
            {
                return this.notificationBadgeText;
            }
            set
            {
                if (this.NotificationBadgeText != value)
                {
					this.VerifyCanBeModified();
                    this.notificationBadgeText = value;
                    this.NotifyPropChange(StatusBarPropertyIds.NotificationBadgeText);
                }
            }
		}
        
		/// <summary>
		/// Serialization helper
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal bool ShouldSerializeNotificationBadgeText()
		{
            return !string.IsNullOrEmpty(this.notificationBadgeText);
        }

		/// <summary>
		/// Resets the NotificationBadgeText to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNotificationBadgeText()
		{
            this.NotificationBadgeText = null;
		}

		/// <summary>
		/// Returns the bounds for the NotificationBadge relative to the element's Rect.
		/// </summary>
		/// <returns>Rectangle that will be adjusted based on the NotificationBadges alignment.</returns>
		protected virtual Rectangle GetNotificationBadgeBounds()
		{
			// default to the entire area of the panel
			PanelUIElement panelUIElement = this.UIElement;
			if (null == panelUIElement)
				return Rectangle.Empty;

			Rectangle bounds = panelUIElement.Rect;
			// Child elements are verified so that the image and text rectangles are current before
			// they are read.
			panelUIElement.VerifyChildElements();

			DisplayArea displayArea = ((INotificationBadgeProvider)this).NotificationBadgeSettingsResolved.PreferredDisplayArea;
			switch (displayArea)
			{
				// Automatic prefers the image area, then the text area, then the whole panel.
				case DisplayArea.Automatic:
				case DisplayArea.Image:
					// prefer the image
					Rectangle imageBounds = this.GetImageArea();
					if (imageBounds != Rectangle.Empty)
					{
						bounds = imageBounds;
					}
					else
					{
						// if no image, use text
						Rectangle textBounds = this.GetTextArea();
						if (textBounds != Rectangle.Empty)
							bounds = textBounds;
					}
					break;
				case DisplayArea.Text:
					// look for the text area
					Rectangle infolderTextBounds = this.GetTextArea();
					if (infolderTextBounds != Rectangle.Empty)
						bounds = infolderTextBounds;

					break;
			}

			// deflate by 1 for a consistent border around the image/text
			bounds.Inflate(-1, -1);
			return bounds;
		}

		private Rectangle GetImageArea()
		{
			PanelUIElement panelUIElement = this.UIElement;
			if (null == panelUIElement)
				return Rectangle.Empty;

			UIElement imageUIElement = panelUIElement.GetDescendant(typeof(ImageUIElement));
			if (null != imageUIElement)
				return imageUIElement.Rect;

			return Rectangle.Empty;
		}

		private Rectangle GetTextArea()
		{
			PanelUIElement panelUIElement = this.UIElement;
			if (null == panelUIElement)
				return Rectangle.Empty;

			UIElement textUIElement = panelUIElement.GetDescendant(typeof(TextUIElement));
			if (null != textUIElement)
				return textUIElement.Rect;

			return Rectangle.Empty;
		}

		#region INotificationBadgeSettingsOwner.NotificationBadgeSettings
		Notifications.NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get { return this.notificationBadgeSettings; }
		}
		#endregion // INotificationBadgeSettingsOwner.NotificationBadgeSettings

		#region INotificationBadgeSettingsOwner.Parent
		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			get { return this.UltraStatusBar; }
		}
		#endregion // INotificationBadgeSettingsOwner.Parent

		#region INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get { return this.HasNotificationBadgeSettings; }
		}
		#endregion // INotificationBadgeSettingsOwner.HasNotificationBadgeSettings

		#region INotificationBadgeProvider.ComponentRole
		ComponentRole INotificationBadgeProvider.ComponentRole
		{
			get 
			{
				// base it off the ultrastatusbar since that is the best match in normal cases
				UltraStatusBar statusBar = this.UltraStatusBar;
				if (null != statusBar)
					return statusBar.ComponentRole;

				return null;
			}
		}
		#endregion // INotificationBadgeProvider.ComponentRole

		#region INotificationBadgeProvider.GetNotificationBadgeBounds
		Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
		{
			return this.GetNotificationBadgeBounds();
		}
		#endregion // INotificationBadgeProvider.GetNotificationBadgeBounds

		#region INotificationBadgeProvider.NotificationBadgeOwner
		INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner
		{
			get { return this; }
		}
		#endregion // INotificationBadgeProvider.NotificationBadgeOwner

		#region INotificationBadgeProvider.NotificationBadgeText
		string INotificationBadgeProvider.NotificationBadgeText
		{
			get { return this.NotificationBadgeText; }
		}
		#endregion // INotificationBadgeProvider.NotificationBadgeText

		#region INotificationBadgeProvider.NotificationBadgeSettingsResolved
		NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
		{
			get
			{
				if (null == this.notificationBadgeSettingsResolved)
				{
					// The resolved settings are created lazily, once, and released in OnDispose.
					this.notificationBadgeSettingsResolved = new NotificationBadgeSettingsResolved(this)
					{
						DefaultUIRoleName = "StatusBarPanelNotificationBadge"
					};
				}

				return this.notificationBadgeSettingsResolved;
			}
		}
		#endregion // INotificationBadgeProvider.NotificationBadgeSettingsResolved

		#endregion //Private Properties
		#endregion //Public Properties

    #region UltraStatusPanelTypeConverter
	/// <summary>
	/// The type converter used when serializing an UltraStatusPanel via the code generator
	/// </summary>
    public sealed class UltraStatusPanelTypeConverter : TypeConverter
    {
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type.
		/// </summary>
		/// <param name="context">The context of a type.</param>
		/// <param name="destinationType">The type to which to convert.</param>
		/// <returns>True if this converter can perform the conversion; otherwise, false. </returns>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;

			return base.CanConvertTo (context, destinationType);
		}

		/// <summary>
		/// Converts the specified value object to the specified type.
		/// </summary>
		/// <param name="context">The context of a type.</param>
		/// <param name="culture">The System.Globalization.CultureInfo of the current culture.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">> The Type to convert the value parameter to.</param>
		/// <returns>The converted object.</returns>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if( destinationType == null )
			{
				throw new System.ArgumentNullException( SR.GetString("LE_V2_Exception_10"));
			}

			if( 
				destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && 
				value is UltraStatusPanel )
			{
				// The designer recreates panels through the public parameterless constructor; all
				// other state is serialized as properties.
				System.Reflection.ConstructorInfo ctor = typeof( UltraStatusPanel ).GetConstructor(new Type[0] );

				if ( ctor != null )
				{
					return new InstanceDescriptor( ctor, new object[] {}, false );
				}
			}

			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
	#endregion // UltraStatusPanelTypeConverter
	}
}
