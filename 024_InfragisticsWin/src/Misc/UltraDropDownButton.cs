namespace Infragistics.Win.Misc
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win.AppStyling;
    using Infragistics.Shared;

	/// <summary>
	/// A drop down button control with built in support for PopupItem display.
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Infragistics.Shared.UltraLicense("UltraDropDownButton")]
	[LocalizedDescription("LD_UltraDropDownButton")]
	[Designer("Infragistics.Win.Misc.Design.UltraDropDownButtonDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[DefaultEvent("Click")]
	[DefaultProperty("PopupItem")]
	[ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraDropDownButton.png")]
	public class UltraDropDownButton : UltraButtonBase, Infragistics.Shared.IUltraLicensedComponent
    {
		/// <summary>
		/// The width of the secondary button found when <see cref="UltraDropDownButton.Style"/> is <b>SplitButton</b>.
		/// </summary>
        internal const int SplitButtonWidthDefault = 13;

        #region Private Members
        IPopupItemProvider popupProvider;
        string popupItemKey;
        IPopupItem popupItem;
        IPopupItem currentPopupItem;

        // Keep a reference instance of the license instance.
        //
        private Infragistics.Shared.UltraLicense license = null;

        PopupInfo popupInfo;

        DropDownButtonControlUIElement controlElement = null;

		private const SplitButtonDisplayStyle StyleDefault = SplitButtonDisplayStyle.SplitButton;
		private SplitButtonDisplayStyle style;
        private DefaultableBoolean rightAlignPopup;
		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraDropDownButton"/>.
		/// </summary>
		public UltraDropDownButton()
        {
            this.license = Utilities.ValidateLicense(typeof(UltraDropDownButton), this);
        }
		#endregion //Constructor

		#region Mnemonics

		/// <summary>
		/// A mnemonic on a drop-down-only button opens the popup, since that style has no separate
		/// click part. Every other style treats it as a click.
		/// </summary>
		internal override void OnMnemonicPressed()
		{
			if (this.Style == SplitButtonDisplayStyle.DropDownButtonOnly)
			{
				// Drop down only button, just drop down the popup
				this.DropDown();
			}
			else
			{
				// Click
				this.PerformClick();
			}
		}
		#endregion //Mnemonics
		
		#region ControlUIElement
		/// <summary>
		/// Returns the main element for this control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
                // The element is rebuilt when missing or after it was disposed, so callers never
                // receive a disposed element.
                if (this.controlElement == null || this.controlElement.Disposed)
				{
                    this.controlElement = new DropDownButtonControlUIElement(this);
				}

				return this.controlElement;
			}
		}
		#endregion //ControlUIElement

		#region Style

		/// <summary>
		/// Returns or sets whether this control is a split button.
		/// </summary>
		[DefaultValue(StyleDefault)]
		[LocalizedDescription("LD_UltraDropDownButton_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		public SplitButtonDisplayStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				// Setting the same value does nothing, so no repaint and no change or
				// accessibility notification is raised.
				if (this.style == value)
				{
					return;
				}

				// Undefined enum values are rejected before the field changes, so style always
				// holds a defined SplitButtonDisplayStyle.
				if (!Enum.IsDefined(typeof(SplitButtonDisplayStyle), value))
				{
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(SplitButtonDisplayStyle));
				}

				this.style = value;

				// Changing the style adds or removes the split part, so child elements are rebuilt
				// before anyone is notified.
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange(DropDownButtonPropertyIds.Style);

				// Reorder is raised because the accessible child count depends on Style (1 for
				// DropDownButtonOnly, else 2).
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
			}
		}
		#endregion //Style

		#region IsDesignMode

		internal bool IsDesignMode 
		{ 
			get
			{
				return this.DesignMode;
			}
		}
		#endregion IsDesignMode

		#region PopupItemProvider

		/// <summary>
		/// Returns or sets the <see cref="IPopupItemProvider"/> that will be used to lookup the items to be displayed. 
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is used to specify an <see cref="IPopupItemProvider"/> that will be used to lookup the <see cref="PopupItem"/> when is is dropped down. This permits specifying the popup item info through the placement of an <see cref="IPopupItemProvider"/> in the <see cref="Control.Controls"/> collection or set directly via the <see cref="PopupItemProvider"/> property.</para>
		/// <para class="body">In addition an <see cref="IPopupItemProvider"/> exposes a <see cref="IPopupItem.Closed"/> event that is fired when the popup item is dismisssed and the PopupMenu can have its <see cref="Control.Visible"/> property set to false.</para>
		/// </remarks>
		/// <seealso cref="PopupItemKey"/>
		/// <seealso cref="PopupItem"/>
		/// <seealso cref="IPopupItemProvider"/>
		/// <seealso cref="IPopupItem"/>
		/// <seealso cref="ControlPopupItemProvider"/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(null)]
		public IPopupItemProvider PopupItemProvider 
		{
			get 
			{
				return this.popupProvider;
			}
			set 
			{
				this.popupProvider = value;
			} 
		}
		#endregion PopupItemProvider

		#region PopupItemKey

		/// <summary>
		/// Returns or sets the key used to look up the <see cref="IPopupItem"/> that will be displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is used as the key to look up an <see cref="IPopupItem"/> in an <see cref="IPopupItemProvider"/> that is passed to the the method to look up the <see cref="PopupItem"/> when is is dropped down. This permits specifying the popup item info through the placement of an <see cref="IPopupItemProvider"/> in the <see cref="Control.Controls"/> collection or set directly via the <see cref="PopupItemProvider"/> property.</para>
		/// <para class="body">In addition an <see cref="IPopupItemProvider"/> exposes a <see cref="IPopupItem.Closed"/> event that is fired when the popup item is dismisssed and the PopupMenu can have its <see cref="Control.Visible"/> property set to false.</para>
		/// </remarks>
		/// <seealso cref="PopupItemProvider"/>
		/// <seealso cref="PopupItem"/>
		/// <seealso cref="IPopupItemProvider"/>
		/// <seealso cref="IPopupItem"/>
		/// <seealso cref="ControlPopupItemProvider"/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(null)]
		public string PopupItemKey 
		{
			get 
			{ 
				return this.popupItemKey;
			}

			set 
			{
				this.popupItemKey = value;
			}
		}
		#endregion //PopupItemKey

		#region PopupItem

		/// <summary>
		/// Returns or sets the <see cref="IPopupItem"/> to be displayed when this control is dropped down.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property can be used used to specify the popup item that will be dropped when this control is dropped down (via either the <see cref="DropDown"/> method or through user interaction)</para>
		/// <para class="body">In addition an <see cref="IPopupItem"/> exposes a <see cref="IPopupItem.Closed"/> event that is fired when the popup item is dismisssed and the PopupMenu can have its <see cref="Control.Visible"/> property set to false.</para>
		/// </remarks>
		/// <seealso cref="PopupItemProvider"/>
		/// <seealso cref="PopupItemKey"/>
		/// <seealso cref="IPopupItemProvider"/>
		/// <seealso cref="IPopupItem"/>
		/// <seealso cref="ControlPopupItemProvider"/>
		[LocalizedDescription("LD_UltraDropDownButton_P_PopupItem")]
		[LocalizedCategory("LC_Behavior")]
		public IPopupItem PopupItem 
		{
			get 
			{
				return this.popupItem;
			}
			set 
			{
				if (this.popupItem == value)
					return;

				this.popupItem = value;

				this.NotifyPropChange(DropDownButtonPropertyIds.PopupItem);
			}
		}
		#endregion PopupItem

		#region IsDroppedDown
		/// <summary>
		/// Gets a value indicating whether the <see cref="PopupItem"/> associated with this control is currently displayed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDroppedDown 
		{
			get 
			{
				// The dropped-down state is held only by currentPopupItem. It is set in DropDown
				// and cleared when the popup raises Closed, or when Show did not display it.
				return this.currentPopupItem != null; 
			}
		}
		#endregion IsDroppedDown

		#region PopupInfo

		private PopupInfo PopupInfo 
		{
			get 
			{
				// Created lazily and then reused, so every drop-down fills in the same PopupInfo
				// instance.
				if (this.popupInfo == null)
				{
					this.popupInfo = new PopupInfo(this);
				}

				return this.popupInfo;
			}
		}
		#endregion PopupInfo

		#region HasSplitDropDownButton

		internal bool HasSplitDropDownButton 
		{
            get 
			{
				// Only SplitButton has a separate arrow part; the other styles have no split
				// portion for Space to press.
				return this.style == SplitButtonDisplayStyle.SplitButton;
            }
        }
		#endregion //HasSplitDropDownButton

		#region DefaultSize
		/// <summary>
		/// Returns the size that is used when a control is added through the designer or is created without  
		/// specifying an initial size.
		/// </summary>
		protected override Size DefaultSize 
		{
			get 
			{
				return new Size(144, 28);
			}
		}
		#endregion //DefaultSize

		#region RightAlignPopup
		/// <summary>
		/// Returns or sets a value that resolves whether the <see cref="PopupItem"/> associated with this <see cref="UltraDropDownButton"/> will be right aligned when dropped down.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		[LocalizedDescription("LD_UltraDropDownButton_P_RightAlignPopup")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean RightAlignPopup
		{
			get
			{
				return this.rightAlignPopup;
			}

			set 
			{
				if (this.rightAlignPopup == value)
					return;

				// Undefined values are rejected, so RightAlignPopupResolved's default branch is
				// reached only for DefaultableBoolean.Default.
				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
				{
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(DefaultableBoolean));
				}
				
				this.rightAlignPopup = value;

                this.NotifyPropChange(DropDownButtonPropertyIds.RightAlignPopup);
			}
		}

		/// <summary>
		/// Returns a boolean value that resolves the <see cref="RightAlignPopup"/> property value.
		/// </summary>
		/// <remarks>
		/// <para class="body">A value of False is returned if RightAlignPopup is <i>False</i> or (<i>Default</i> and the <see cref="SystemInformation.RightAlignedMenus"/> property returns False). A value of True will be returned if RightAlignPopup is <i>True</i> or (<i>Default</i> and the <see cref="SystemInformation.RightAlignedMenus"/> property returns True).</para>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RightAlignPopupResolved 
		{
			get 
			{ 
				switch (this.rightAlignPopup)
				{
					case DefaultableBoolean.False:
						return false;

					case DefaultableBoolean.True:
						return true;

					// Default follows the system menu alignment setting.
					default:
						return SystemInformation.RightAlignedMenus;
				}
			}
		}
		#endregion RightAlignPreferred

		#region CalculatePreferredSize
		/// <summary>
		/// Returns the size required to display a control.
		/// </summary>
		/// <param name="proposedSize">Maximum size available.</param>
		/// <returns>The adjusted control size.</returns>
		protected override Size CalculatePreferredSize(Size proposedSize)
		{
            // Reserves room for the arrow part, so the base measures only the remaining content.
            // For example, proposed 144 becomes 131 for the base, and 13 is added back to its
            // result. This happens whatever Style is set.
            proposedSize.Width -= UltraDropDownButton.SplitButtonWidthDefault;

			Size result = base.CalculatePreferredSize(proposedSize);
            result.Width += UltraDropDownButton.SplitButtonWidthDefault;
			
			return result;
		}
		#endregion //CalculatePreferredSize

		#region CalculateWidthAvailable
		/// <summary>
		/// Determines the available width that will be passed to <see cref="CalculatePreferredSize"/>. This is done so that the width available for each of the inner preferred widths (ie. border, button and caption) reflects the width available to each element.
		/// </summary>
		/// <param name="width">Available width in optional</param>
		/// <returns>The adjusted available width</returns>
		protected override int CalculateWidthAvailable(int width)
		{
			width = base.CalculateWidthAvailable(width);
			// Takes the fixed arrow width off the width the base computed, so the inner elements
			// measure against what they actually get.
			width -= UltraDropDownButton.SplitButtonWidthDefault;

			return width;
		}
		#endregion CalculateWidthAvailable

		#region ButtonKeyDown
		/// <summary>
		/// Called when a key is pressed in the button
		/// </summary>
		/// <param name="e"></param>
		protected override void ButtonKeyDown(KeyEventArgs e)
		{
			if (!e.Handled)
			{
				// Down opens the popup only when it is closed. Pressing it again while open does
				// nothing here.
				if (e.KeyData == Keys.Down && !this.IsDroppedDown)
				{
					this.DropDown();
				}
				else if (e.KeyData == Keys.Space && this.HasSplitDropDownButton)
				{
					// For split buttons, Space only shows the pressed look on the main part here;
					// the click itself is performed on key up.
					SplitButtonUIElement splitButton = this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;
					// Skipped while the mouse has captured this element, so keyboard state does
					// not fight an ongoing mouse press.
					if (splitButton != null &&
						this.ControlUIElement.ElementWithMouseCapture != splitButton)
					{
						// When the mouse is not already pressing it, the children are dirtied
						// first so the new pressed state gets repainted.
						if ( !splitButton.IsMouseDown )
							splitButton.DirtyChildElements( true );

						splitButton.ButtonState = UIElementButtonState.MouseDownAndOver;
					}
				}
				else if (e.KeyData == Keys.Escape && this.IsDroppedDown)
				{
					this.CloseUp();
				}
			}

			base.ButtonKeyDown(e);
		}
		#endregion //ButtonKeyDown

		#region ButtonKeyUp
		/// <summary>
		/// Called when a key is released in the button
		/// </summary>
		/// <param name="e"></param>
		protected override void ButtonKeyUp(KeyEventArgs e)
		{
			if (e.KeyData == Keys.Space)
			{
				SplitButtonUIElement splitButton = this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;
				if (splitButton != null &&
					this.ControlUIElement.ElementWithMouseCapture != splitButton)
				{
					if ( !splitButton.IsMouseDown )
						splitButton.DirtyChildElements( true );

					// Reset undoes the pressed state set on key down.
					splitButton.Reset();
				}

				// A click fires here only for split buttons and only if nothing handled the key.
				// Other styles rely on the base handling.
				if (!e.Handled &&
					this.HasSplitDropDownButton)
				{
					this.PerformClick();
				}

				// Redraws the whole control after Space, so the released look shows even when the
				// split element was not found.
				this.ControlUIElement.DirtyChildElements(true);
			}

			base.ButtonKeyUp(e);
		}
		#endregion //ButtonKeyUp

		#region OnPopupProviderClosed
		/// <summary>
		/// Raised by the popup item when it is dismissed. The handler is unhooked first so a reused
		/// item does not call back twice on its next drop-down.
		/// </summary>
		private void OnPopupProviderClosed( object sender, EventArgs e )
		{
			if (this.currentPopupItem != null)
			{
				this.currentPopupItem.Closed -= new EventHandler(this.OnPopupProviderClosed);
			}

			this.currentPopupItem = null;

			this.ControlUIElement.DirtyChildElements(true);

			this.OnClosedUp(EventArgs.Empty);
		}
		#endregion OnPopupProviderClosed

		#region DropDown
		/// <summary>
		/// Drops down the UltraDropDownButton.
		/// </summary>
		public virtual void DropDown() 
		{
			// Returns silently if the popup is already open, the control is being disposed,
			// DroppingDown was cancelled, or no item can be found.
			if (this.IsDroppedDown)
				return;

			if (this.IsDisposed || this.Disposing)
				return;

			CancelEventArgs e = new CancelEventArgs();

			this.OnDroppingDown(e);

			if (e.Cancel)
				return;

			// An item set directly takes precedence; the provider is asked by key only when
			// PopupItem is null.
			IPopupItem item = this.PopupItem;

			if (item == null && this.PopupItemProvider != null)
				item = this.PopupItemProvider.GetPopupItem(this.PopupItemKey);

			if (item == null)
				return;

			// currentPopupItem is set and Closed is hooked before Show, so a popup that closes
			// during Show is already cleaned up by OnPopupProviderClosed.
			this.currentPopupItem = item;
			this.currentPopupItem.Closed +=new EventHandler(this.OnPopupProviderClosed);

			// Anchors the popup at the bottom-right corner when right aligned, else at the
			// bottom-left, both in screen coordinates. The button's own area is given as the
			// exclusion rectangle.
			this.PopupInfo.AlignRight = this.RightAlignPopupResolved;
			if (this.PopupInfo.AlignRight)
				this.PopupInfo.PreferredLocation = this.PointToScreen( new Point( this.Width, this.Height ) );
			else
				this.PopupInfo.PreferredLocation = this.PointToScreen( new Point( 0, this.Height ) );

			this.PopupInfo.ExclusionRect = this.RectangleToScreen( this.DisplayRectangle );
			this.PopupInfo.SourceControl = this;

			this.currentPopupItem.Show(this.PopupInfo);

			// If the implementation of the IPopupItem.Show didn't set its IsDisplay property to true null
			// out the current popup item...
			//
			if (this.currentPopupItem != null && !this.currentPopupItem.IsDisplayed)
			{
				this.currentPopupItem.Closed -=new EventHandler(this.OnPopupProviderClosed);
				this.currentPopupItem = null;
			}
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion DropDown

		#region CloseUp

		/// <summary>
		/// Closes the dropdown list.
		/// </summary>
		public virtual void CloseUp() 
		{
			if (!this.IsDroppedDown)
				return;

			// Close does not clear the state itself; that happens through the Closed event in
			// OnPopupProviderClosed.
			if (this.currentPopupItem != null)
			{
				this.currentPopupItem.Close();
			}
		}
		#endregion //CloseUp

		#region InvokeClick
		internal void InvokeClick() 
		{
			this.OnClick(EventArgs.Empty);
		}
		#endregion InvokeClick

		#region IsInputKey
		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the <see cref="Keys"/> values</param>
		/// <returns>true if the specified key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Down is claimed as an input key so it reaches ButtonKeyDown instead of moving focus.
			// This bit test also matches Down with modifiers, and any key whose bits contain it.
			if ((keyData & Keys.Down) == Keys.Down)
				return true;

			return base.IsInputKey(keyData);
		}
		#endregion IsInputKey

		#region OnLeave
		/// <summary>
		/// Called when the control looses the focus.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLeave(EventArgs e)
		{
            // Losing focus closes any open popup, so it never stays open over an unfocused button.
            if (this.IsDroppedDown)
				this.CloseUp();

			base.OnLeave(e);
		}
		#endregion OnLeave

		#region CreateComponentRole

		/// <summary>
		/// Creates the component role.
		/// </summary>
		/// <returns></returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new MiscControlRole(this, StyleUtils.ComponentType.UltraDropDownButton);
		}

		#endregion

		#region Events


        #region DroppingDown
        private static readonly object EventDroppingDown = new object();

        /// <summary>
		/// Occurs when the control is about to be dropped down.
		/// </summary>
        /// <remarks>
        /// <p class="body">The DroppedDown Event occurs when the control is about to be dropped down. This event can be canceled.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraDropDownButton_E_DroppingDown")]
        [LocalizedCategory("LC_Action")]
		public event CancelEventHandler DroppingDown
        {
            add
            {
                this.Events.AddHandler(UltraDropDownButton.EventDroppingDown, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraDropDownButton.EventDroppingDown, value);
            }
        }
        #endregion // DroppingDown

        #region ClosedUp

        private static readonly object EventClosedUp = new object();

        /// <summary>
		/// Occurs after the control closes up.
		/// </summary>
        /// <remarks>
        /// <p class="body">The ClosedUp Event occurs after the control closes up.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraDropDownButton_E_ClosedUp")]
        [LocalizedCategory("LC_Action")]
		public event EventHandler ClosedUp
        {
            add
            {
                this.Events.AddHandler(UltraDropDownButton.EventClosedUp, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraDropDownButton.EventClosedUp, value);
            }
        }
        #endregion // ClosedUp

        #region Event Invokers

        /// <summary>
        /// Raises the DroppingDown event.
        /// </summary>
        /// <remarks>
        /// <p class="body">The DroppedDown Event occurs when the control is about to be dropped down. This event can be canceled.</p>
        /// </remarks>
        protected virtual void OnDroppingDown(CancelEventArgs e)
        {
            // The type check also covers an empty list, where the lookup returns null and nothing
            // is raised.
            if (this.Events[UltraDropDownButton.EventDroppingDown] is CancelEventHandler)
                ((CancelEventHandler)(this.Events[UltraDropDownButton.EventDroppingDown]))(this, e);
        }

        /// <summary>
        /// Raises the ClosedUp event.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ClosedUp Event occurs after the control closes up.</p>
        /// </remarks>
        protected virtual void OnClosedUp(EventArgs e)
        {
            if (this.Events[UltraDropDownButton.EventClosedUp] is EventHandler)
                ((EventHandler)(this.Events[UltraDropDownButton.EventClosedUp]))(this, e);
        }
        #endregion // Event Invokers
		#endregion //Events

		#region License

		#region About

		/// <summary>
		/// About (used by ui editor)
		/// </summary>
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[MergableProperty(false),
		ParenthesizePropertyName(true),		 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignOnly(true)]
		[LocalizedDescription("LD_UltraDropDownButton_P_About")]
		[LocalizedCategory("LC_Design")]
		public object About
        {
            get { return null; }
        }
		#endregion //About

		#region IUltraLicensedComponent Implementation

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion

		#endregion // License

		#region AccessibilityNotifyClientsInternal
		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			// Notifications go out only while a live window handle exists. Focus events are
			// dropped unless the control actually has focus.
			if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
				return;

			if (accEvent == AccessibleEvents.Focus && !this.Focused)
				return;

			this.AccessibilityNotifyClients(accEvent, childID);
		}
		#endregion // AccessibilityNotifyClientsInternal

		#region CreateAccessibilityInstance
		/// <summary>
		/// Creates the accessibility object for this control
		/// </summary>
		/// <returns>Accesibility object instance</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraDropDownButtonAccessibleObject(this);
		}
		#endregion // CreateAccessibilityInstance

		#region CreateAccessibilityInstance(object relatedObject)
		/// <summary>
		/// Creates the accessibility object for a given ui element
		/// </summary>
		/// <param name="relatedObject">UIElement for which the accesibility object should be created</param>
		/// <returns>Accessibility object instance</returns>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject)
		{
			AccessibleObject retVal = null;

			// The drop-down element is tested first; any other object yields null.
			if (relatedObject is SplitButtonDropDownUIElement)
				retVal = new SplitButtonDropDownUIElement.SplitButtonDropDownUIElementAccessibleObject(relatedObject as SplitButtonDropDownUIElement).AccessibleObject;
			else if (relatedObject is SplitButtonUIElement)
				retVal = new SplitButtonUIElement.SplitButtonUIElementAccessibleObject(relatedObject as SplitButtonUIElement).AccessibleObject;

			return retVal;
		}
		#endregion // CreateAccessibilityInstance(object relatedObject)

		#region Nested Class : UltraDropDownButtonAccessibleObject
		/// <summary>
		/// Accessibility object for UltraDropDownButton
		/// </summary>
		protected class UltraDropDownButtonAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			#region Private Vars
			
			private UltraDropDownButton dropDownButton;

			#endregion // Private Vars

			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			public UltraDropDownButtonAccessibleObject(UltraDropDownButton dropDownButton) : base(dropDownButton)
			{
				this.dropDownButton = dropDownButton;
			}

			#endregion // Constructor

			#region Base Overrides

			#region GetChild
			/// <summary>
			/// Gets the child at the specified index
			/// </summary>
			/// <param name="index">Index for the child</param>
			/// <returns>Child accessible object</returns>
			public override AccessibleObject GetChild(int index)
			{
				if (index == 0)
				{
					SplitButtonUIElement element = this.dropDownButton.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;

					if (element != null)
						return element.AccessibilityInstance;

					return null;
				}
				else if (--index == 0)
				{
					
					SplitButtonDropDownUIElement element = this.dropDownButton.ControlUIElement.GetDescendant(typeof(SplitButtonDropDownUIElement)) as SplitButtonDropDownUIElement;

					if (element != null)
						return element.AccessibilityInstance;

					return null;
				}

				return null;
			}
			#endregion // GetChild

			#region GetChildCount
			/// <summary>
			/// Gets the child count
			/// </summary>
			/// <returns>Number of child objects under this accessible object</returns>
			public override int GetChildCount()
			{
				// Matches GetChild. DropDownButtonOnly reports only child 0, the main part.
				if (this.dropDownButton.Style == SplitButtonDisplayStyle.DropDownButtonOnly)
					return 1;

				return 2;
			}
			#endregion // GetChildCount

			#region HitTest
			/// <summary>
			/// Gets the accessible child corresponding to the specified screen coordinates.
			/// </summary>
			public override AccessibleObject HitTest(int x, int y)
			{
				// Child controls take precedence; then the base hit test, and only when that
				// resolves to this object are the UI elements tested.
				AccessibleObject retVal = GetChildControlAccessibleObject(x, y);
				if (retVal != null)
					return retVal;

				retVal = base.HitTest(x, y);

				if (retVal != this)
				{
					return retVal;
				}

				// Since this is not within a child control, it must be within our
				// control. Check the ui elements to see if we can hit test them
				//
				UIElement uiElement = this.dropDownButton.ControlUIElement;

				if (uiElement == null)
				{
					return null;
				}

				// Since this is just a normal control, the x and y
				// should be in client coordinates. Therefore, we don't
				// have to offset it.
				return uiElement.HitTest(x, y);
			}
			#endregion // HitTest

			#region Navigate
			/// <summary>
			/// Navigates in an accessibility hierarchy
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild(0);
					case AccessibleNavigation.LastChild:
						if (this.dropDownButton.Style == SplitButtonDisplayStyle.DropDownButtonOnly)
							return this.GetChild(0);

						return this.GetChild(1);
					default:
						return base.Navigate(navdir);
				}
			}
			#endregion // Navigate

			#region Role
			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// An explicit AccessibleRole set on the control is honoured; otherwise the
					// button reports itself as a push button.
					if (this.dropDownButton.AccessibleRole != AccessibleRole.Default)
						return base.Role;

					return AccessibleRole.PushButton;
				}
			}
			#endregion // Role

			#region State
			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					// ReadOnly is always reported. Focus or pressed states are never added here.
					AccessibleStates retVal = AccessibleStates.ReadOnly;


					if (!this.dropDownButton.Visible)
						retVal |= AccessibleStates.Invisible;

					// Zero-size bounds are reported as offscreen.
					if (this.dropDownButton.Bounds.IsEmpty)
						retVal |= AccessibleStates.Offscreen;

					return retVal;
				}
			}
			#endregion // State

			#endregion // Base Overrides
		}
		#endregion // Nested Class : UltraDropDownButtonAccessibleObject
    }
}
