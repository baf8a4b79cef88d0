namespace Infragistics.Win.Misc
{
    #region Using Directives

    using System;
    using System.CodeDom;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Runtime.Versioning;
    using Microsoft.Win32;
    using Infragistics.Win.Misc.PeekPopup.Internal;
    using System.Security.Permissions;
    using System.Security;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinEditors;
    using System.Collections;
    using System.Windows.Forms.Design;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.Peek;

    #endregion

    #region UltraPeekPopup/UltraPeekPopupComponentRole

    /// <summary>
    /// Component that owns the popup state and implements IPeekOwner, so the PeekControl reads
    /// layout, appearance and placement from it. It also implements IPopupItem and
    /// IPopupItemProvider so it can be listed and looked up as a single popup item keyed by its
    /// content's name.
    /// </summary>
    [ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraPeekPopup.png")]
    [UltraLicense("UltraPeekPopup")]
    [LocalizedDescription("LD_UltraPeekPopup")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [DefaultEvent("Opening")]
    [DefaultProperty("Content")]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
    [Designer("Infragistics.Win.Misc.Design.UltraPeekPopupDesigner, " + Infragistics.Win.AssemblyRef.Design, typeof(IDesigner))]
    public class UltraPeekPopup :
        UltraComponentControlManagerBase,
        IPopupItemProvider,
        IPopupItem,
        IPeekOwner,
        ISupportInitialize,
        IUltraLicensedComponent
    {
        /// <summary>
        /// Created on first read or write of Appearance, and bound to the Appearances collection at
        /// that time. Its SubObjectPropChanged is hooked to the shared handler so edits inside the
        /// appearance surface as property changes; Dispose unhooks it.
        /// </summary>
        private AppearanceHolder appearanceHolder;
        private AppearancesCollection appearances;
        /// <summary>
        /// Milliseconds, kept at zero or above by the setter. Changing it does not raise
        /// UpdatePeek; the value is only read through IPeekOwner.AutoHideDelay.
        /// </summary>
        private int autoHideDelay;
        private UIElementButtonStyle buttonStyle;
        private string caption;
        private AppearanceHolder captionAppearanceHolder;
        /// <summary>
        /// Both caption button collections are created lazily. A non-empty collection makes
        /// HasCaption true, which switches the resolved caption and content margins to their
        /// caption defaults.
        /// </summary>
        private PeekCaptionButtonsCollection captionButtonsLeft;
        private PeekCaptionButtonsCollection captionButtonsRight;
        /// <summary>
        /// Null means "not set": CaptionMarginResolved then picks Padding.Empty or the default
        /// caption margin depending on HasCaption. An explicit Padding.Empty is a real override and
        /// is returned as is.
        /// </summary>
        private Padding? captionMargin;

        /// <summary>
        /// A distinct key object per event, so each event's handlers sit in their own slot of the
        /// component's shared Events list.
        /// </summary>
        private static readonly object EventOpening = new object();
        /// <summary>
        /// Occurs before the popup is opened.
        /// </summary>
        /// <remarks>
        /// <para class="body">Use this event to cancel open, by setting Cancel to <b>True</b>.</para>
        /// </remarks>
        [LocalizedDescription("LD_UltraPeekPopup_E_Opening")]
        [LocalizedCategory("LC_Action")]
        public event CancelEventHandler Opening
        {
            add { this.Events.AddHandler(EventOpening, value); }
            remove { this.Events.RemoveHandler(EventOpening, value); }
        }

        private static readonly object EventOpened = new object();
        /// <summary>
        /// Occurs after the popup is opened.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs after the popup is opened and the <see cref="IsDisplayed"/> property is set to true.</para>
        /// </remarks>
        [LocalizedDescription("LD_UltraPeekPopup_E_Opened")]
        [LocalizedCategory("LC_Action")]
        public event EventHandler Opened
        {
            add { this.Events.AddHandler(EventOpened, value); }
            remove { this.Events.RemoveHandler(EventOpened, value); }
        }

        /// <summary>
        /// Called before the popup is opened.
        /// </summary>
        /// <param name="e">Provides event data for the Opening event.</param>
        /// <remarks>
        /// <para class="body">
        /// Raises the Opening event. Occurs before the popup is opened.
        /// </para>
        /// </remarks>
        protected virtual void OnOpening(CancelEventArgs e)
        {
            // The combined delegate is null when nobody subscribed. Handlers may set e.Cancel;
            // Show inspects it right after this returns and stops before anything is displayed.
            CancelEventHandler handler = (CancelEventHandler)this.Events[EventOpening];
            if (handler != null)
                handler(this, e);

            return;
        }

        /// <summary>
        /// Called after the popup is opened.
        /// </summary>
        /// <param name="e">Provides event data for the Opened event.</param>
        /// <remarks>
        /// <para class="body">Occurs after the popup is opened and the <see cref="IsDisplayed"/> property is set to true.</para>
        /// </remarks>
        protected virtual void OnOpened(EventArgs e)
        {
            // Raised by Show only after DropDownManager reports the owner as dropped down and the
            // content has been registered for FromControl.
            EventHandler handler = (EventHandler)this.Events[EventOpened];
            if (handler != null)
                handler(this, e);

            return;
        }

        private static readonly object EventClosed = new object();
        /// <summary>
        /// Occurs when closing is complete.
        /// </summary>
        [LocalizedDescription("LD_UltraPeekPopup_E_Closed")]
        [LocalizedCategory("LC_Action")]
        public event EventHandler Closed
        {
            add { this.Events.AddHandler(EventClosed, value); }
            remove { this.Events.RemoveHandler(EventClosed, value); }
        }
        /// <summary>
        /// Called after the popup is closed.
        /// </summary>
        /// <param name="e">Provides event data.</param>
        protected virtual void OnClosed(EventArgs e)
        {
            // Raised at the end of OnDropDownManagerCloseUp, after IsDisplayed is false, the
            // content is unregistered and any hidden owner form has been closed.
            EventHandler handler = (EventHandler)this.Events[EventClosed];
            if (handler != null)
                handler(this, e);

            return;
        }
        /// <summary>
        /// Screen rectangle the popup should sit beside, taken from the PopupInfo in Show. When it
        /// is Rectangle.Empty, IPeekOwner.ExclusionRect substitutes the source control's display
        /// rectangle in screen coordinates.
        /// </summary>
        private Rectangle exclusionRect = Rectangle.Empty;

        /// <summary>
        /// An explicit CaptionMargin always wins. Otherwise an empty caption area gets no margin,
        /// so it takes no space. Example: Caption is "" and both button collections are empty, so
        /// the result is Padding.Empty; with Caption "Notes" it is Default_PeekCaptionMargin.
        /// </summary>
        private Padding CaptionMarginResolved
        {
            get
            {
                if (this.captionMargin.HasValue)
                    return this.captionMargin.Value;

                if (!this.HasCaption)
                    return Padding.Empty;

                return Constants.Default_PeekCaptionMargin;
            }
        }

        /// <summary>
        /// True when there is caption text or any caption button on either side. Both
        /// ContentMarginResolved and CaptionMarginResolved use this test.
        /// </summary>
        private bool HasCaption
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Caption))
                    return true;

                // The public getter creates an empty collection, and hooks the change handler, the
                // first time it is read. This check can therefore allocate, unlike HasButtonsLeft
                // and HasButtonsRight, which read the fields.
                EditorButtonsCollection buttons = this.CaptionButtonsRight;

                if (buttons != null && buttons.Count > 0)
                    return true;

                buttons = this.CaptionButtonsLeft;

                if (buttons != null && buttons.Count > 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Picks the shared color table for the resolved style; ResolveDefaultAppearance takes the
        /// default back and border colors from it. StyleResolved never returns Default, and any
        /// unlisted value falls to the Office2013 table.
        /// </summary>
        internal MicrosoftColorTable ColorTable
        {
            get
            {
                switch (this.StyleResolved)
                {
                    case PeekStyle.Default:
                    case PeekStyle.Office2013:
                        return Office2013ColorTable.Colors;

                    case PeekStyle.Office2003:
                        return Office2003ColorTable.Colors;

                    case PeekStyle.Office2007:
                        return Office2007ColorTable.Colors;

                    case PeekStyle.Office2010:
                        return Office2010ColorTable.Colors;

                    case PeekStyle.ScenicRibbon:
                        return ScenicRibbonColorTable.Colors;

                    case PeekStyle.VisualStudio2005:
                        return VisualStudio2005ColorTable.Colors;

                    case PeekStyle.WindowsVista:
                        return WindowsVistaColorTable.Colors;

                    default:
                        return Office2013ColorTable.Colors;
                }
            }
        }

        /// <summary>
        /// The hosted control. It can only be replaced while the popup is closed, and it is hidden
        /// when assigned. It also serves as the key in the static drop-down table while displayed.
        /// </summary>
        private Control content;
        /// <summary>
        /// Null means ContentMarginResolved chooses between the caption and no-caption defaults.
        /// </summary>
        private Padding? contentMargin;
        /// <summary>
        /// Set from DropDownManager.IsDroppedDown right after ShowPeek. Cleared by Close before
        /// closing the drop-down, and again by OnDropDownManagerCloseUp.
        /// </summary>
        private bool isDisplayed;
        /// <summary>
        /// True only between ISupportInitialize.BeginInit and EndInit.
        /// </summary>
        private bool isInitializing;

        /// <summary>
        /// Kept so the component can add itself; the constructor skips the Add when it is null.
        /// </summary>
        private IContainer container;

        internal bool IsInitializing
        {
            get { return this.isInitializing; }
        }

        /// <summary>
        /// Result of license validation in the constructor, returned through
        /// IUltraLicensedComponent.License.
        /// </summary>
        private UltraLicense license;
        /// <summary>
        /// Hidden form created by Show when the PopupInfo has no owner. It is closed and cleared
        /// when the popup closes up.
        /// </summary>
        private Form nullOwnerForm;
        /// <summary>
        /// Backing field for PeekControl. Code that must not create the control, such as Dispose
        /// and the invalidation overrides, reads this field directly.
        /// </summary>
        private PeekControl peekControl;

        internal PeekControl PeekControl
        {
            get
            {
                // Created on first access with this component's role and the role names for the
                // popup body and caption. The current filter and styling values are copied once
                // here; later changes reach it through OnPropertyChanged.
                if (this.peekControl == null)
                {
                    this.peekControl = new PeekControl(this.ComponentRole, 
                        StyleUtils.GetRoleName(StyleUtils.Role.UltraPeekPopup), 
                        StyleUtils.GetRoleName(StyleUtils.Role.UltraPeekPopupCaption));

                    // Relays the peek control's element mouse events to this component's own
                    // MouseEnterElement and MouseLeaveElement events. Dispose removes them; a new
                    // delegate with the same target and method compares equal, so the removal
                    // works.
                    this.peekControl.MouseEnterElement += new UIElementEventHandler(OnControlMouseEnterElement);
                    this.peekControl.MouseLeaveElement += new UIElementEventHandler(OnControlMouseLeaveElement);

                    this.peekControl.CreationFilter = this.CreationFilter;
                    this.peekControl.CursorFilter = this.CursorFilter;
                    this.peekControl.DrawFilter = this.DrawFilter;
                    this.peekControl.StyleLibraryName = this.StyleLibraryName;
                    this.peekControl.StyleSetName = this.StyleSetName;
                    this.peekControl.TextRenderingMode = this.TextRenderingMode;
                    this.peekControl.UseAppStyling = this.UseAppStyling;
                }

                return this.peekControl;
            }
        }

        /// <summary>
        /// Value of the PeekLocation property; Default resolves to Bottom in PeekLocationResolved.
        /// </summary>
        private Infragistics.Win.Peek.PeekLocation peekLocation;
        /// <summary>
        /// The peekLocation argument of the last Show call. It overrides the property while
        /// displayed and is reset to Default on close-up.
        /// </summary>
        private Infragistics.Win.Peek.PeekLocation peekLocationShowProvided;

        /// <summary>
        /// Default maps to Bottom; every other value of the property is returned unchanged.
        /// </summary>
        private Infragistics.Win.Peek.PeekLocation PeekLocationResolved
        {
            get
            {
                if (this.peekLocation != Peek.PeekLocation.Default)
                    return this.peekLocation;

                return Infragistics.Win.Peek.PeekLocation.Bottom;
            }
        }

        /// <summary>
        /// Control handed to DropDownManager: either the caller's owner or the hidden null-owner
        /// form. Cleared on close-up.
        /// </summary>
        private Control popupOwner;
        /// <summary>
        /// Control the popup was last shown for. It is kept after closing, so SourceControl still
        /// reports it, and it supplies the fallback exclusion rectangle.
        /// </summary>
        private Control sourceControl;
        private PeekStyle style;

        /// <summary>
        /// Initializes a new UltraPeekPopup.
        /// </summary>
        public UltraPeekPopup()
        {
            // The license is validated on every construction, including through the container
            // overload, which chains here first.
            this.license = Utilities.ValidateLicense(typeof(UltraPeekPopup), this);
        }

        /// <summary>
        /// Initializes a new UltraPeekPopup.
        /// </summary>
        /// <param name="container">The IContainer to associate the UltraPeekPopup with.</param>
        public UltraPeekPopup(IContainer container)
            : this()
        {
            // The component registers itself with a non-null container, which then owns it.
            this.container = container;

            if (this.container != null)
                this.container.Add(this);

        }

        #region ChangeControlsEnabledState

        /// <summary>
        /// Called when the Control's Enabled state has ben changed or it's parent's Enabled state has changed to make it reflect this control's resolved Enabled property.
        /// </summary>
		protected override void ChangeControlsEnabledState()
		{
            // Reading PeekControl creates the peek control if needed, so the enabled state is
            // copied even before the first Show.
            this.PeekControl.Enabled = this.Enabled;
        }
        #endregion //ChangeControlsEnabledState

        #region ChangeControlsVisibleState

        /// <summary>
        /// Called when the Control's Visible state has ben changed or it's parent's Visible state has changed to make it reflect this control's resolved Visible property.
        /// </summary>
        protected override void ChangeControlsVisibleState()
        {            
        }
        #endregion //ChangeControlsVisibleState

        #region DirtyChildElements

        /// <summary>
        /// Invalidate the peek control.
        /// </summary>
        protected override void DirtyChildElements()
        {
            // Reads the field, not the property, so no peek control is created just to be
            // invalidated. Controls without a handle have nothing to repaint.
            if (this.peekControl != null && this.peekControl.IsHandleCreated)
                this.peekControl.Invalidate();
        }
        #endregion //DirtyChildElements

        #region Dispose

		/// <summary>
		/// Disposes of the resources used by the UltraPeekPopup.
		/// </summary>
        /// <param name="disposing">Determines whether the method has been called directly or indirectly.</param>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only on an explicit Dispose; a finalizer call, with disposing
			// false, skips straight to the base.
			if ( disposing )				
			{			
				// Closes an open popup first, while the owner and the peek control still exist, so
				// DropDownManager can close the drop-down.
				if (this.isDisplayed)
					this.Close();

				if (this.peekControl != null)
				{
					// Unhooked before disposal so the disposed control keeps no reference to this
					// component through its event lists.
					this.peekControl.MouseEnterElement -= new UIElementEventHandler(OnControlMouseEnterElement);
					this.peekControl.MouseLeaveElement -= new UIElementEventHandler(OnControlMouseLeaveElement);

					this.peekControl.Dispose();
					this.peekControl = null;
				}

                // Appearance holders are unhooked from the shared handler and dropped. The
                // collections below are unhooked and disposed as well.
                if (this.appearanceHolder != null)
                {
                    this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.appearanceHolder = null;
                }

                if (this.captionAppearanceHolder != null)
                {
                    this.captionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.captionAppearanceHolder = null;
                }

                // The appearances collection is released after both holders that refer to it.
                if (this.appearances != null)
                {
                    this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.appearances.Dispose();
                    this.appearances = null;
                }

                if (this.captionButtonsLeft != null)
                {
                    this.captionButtonsLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.captionButtonsLeft.Dispose();
                    this.captionButtonsLeft = null;
                }

                if (this.captionButtonsRight != null)
                {
                    this.captionButtonsRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.captionButtonsRight.Dispose();
                    this.captionButtonsRight = null;
                }
			}

			// call base implementation
			//
			base.Dispose( disposing );
		}
        #endregion //Dispose

        #region InvalidateControls

        /// <summary>
        /// Invalidates the peek control.
        /// </summary>
        protected override void InvalidateControls()
        {
            // Same guard as DirtyChildElements: it only repaints an existing peek control that has
            // a handle.
            if (this.peekControl != null && this.peekControl.IsHandleCreated)
                this.peekControl.Invalidate();
        }
        #endregion //InvalidateControls

        #region OnPropertyChanged

        /// <summary>
        /// Called when a property has been set.
        /// </summary>
        /// <param name="e">Provides information about the changed property.</param>
        protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
        {
            // The id may come from either this control's enum or the base UltraControlPropIds
            // enum, so each is tested with its own type check.
            object propId = e.ChangeInfo.PropId;

            if (propId is PeekPopupPropertyIds)
            {
                PeekPopupPropertyIds propEnum = (PeekPopupPropertyIds)propId;

                switch (propEnum)
                {
                    // AutoHideDelay is the only popup property that does not raise UpdatePeek.
                    // Every other id, including None from nested sub-object changes, notifies the
                    // peek.
                    case PeekPopupPropertyIds.AutoHideDelay:
                        break;

                    default:
                        this.FireUpdatePeekEvent();
                        break;
                }
            }

            // Filter and styling settings of the base control are mirrored onto the peek control.
            // Reading PeekControl here creates it if it did not exist yet.
            if (propId is UltraControlPropIds)
            {
                switch ((UltraControlPropIds)propId)
                {
                    case UltraControlPropIds.CreationFilter:
                        this.PeekControl.CreationFilter = this.CreationFilter;
                        break;
                    case UltraControlPropIds.CursorFilter:
                        this.PeekControl.CursorFilter = this.CursorFilter;
                        break;
                    case UltraControlPropIds.DrawFilter:
                        this.PeekControl.DrawFilter = this.DrawFilter;
                        break;
                    case UltraControlPropIds.StyleLibraryName:
                        this.PeekControl.StyleLibraryName = this.StyleLibraryName;
                        break;
                    case UltraControlPropIds.StyleSetName:
                        this.PeekControl.StyleSetName = this.StyleSetName;
                        break;
                    case UltraControlPropIds.TextRenderingMode:
                        this.PeekControl.TextRenderingMode = this.TextRenderingMode;
                        break;
                    case UltraControlPropIds.UseAppStyling:
                        this.PeekControl.UseAppStyling = this.UseAppStyling;
                        break;
                }
            }

            // call base implementation
            //
            base.OnPropertyChanged(e);
        }
        #endregion //OnPropertyChanged

        #region Visible

		/// <summary>
		/// Not supported; setting this property throws a NotSupportedException.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Visible
		{
			// Returns the base value unchanged; only setting is blocked.
			get
			{
				return base.Visible;
			}
			set
			{
				// Setting always throws, whatever the value; the popup is shown and hidden through
				// Show and Close.
				throw new System.NotSupportedException();
			}
		}

        #endregion //Visible

		#region Appearance

        /// <summary>
        /// Returns or sets the AppearanceBase
        /// </summary>
        [LocalizedDescription("LD_UltraPeekPopup_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read as well as first write, so merely reading
				// Appearance allocates it.
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}


                // Binding to Appearances lets the holder resolve appearances stored in the shared
                // collection. The binding happens once, when Collection is still null.
                if (this.appearanceHolder.Collection == null)
                    this.appearanceHolder.Collection = Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                if (this.appearanceHolder.Collection == null)
                    this.appearanceHolder.Collection = Appearances;

				// Compared by reference, so assigning the current object raises no notification.
				if (value != this.appearanceHolder.Appearance)
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PeekPopupPropertyIds.Appearance );
				}
			}
		}

        /// <summary>
        /// Returns a boolean indicating if anything has changed in the appearance
        /// that would necessitate that it be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance()
		{
			// Serialize only when a holder exists, it actually holds an appearance, and that
			// appearance reports serializable state.
			return (this.appearanceHolder != null) &&
				this.appearanceHolder.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

        /// <summary>
        /// Resets the Appearance property to its default value by removing its Appearance object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
		{
			// Resetting an untouched appearance does nothing and raises no change notification.
			if ( this.ShouldSerializeAppearance() )
			{
                this.appearanceHolder.Reset();
                this.NotifyPropChange(PeekPopupPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Lets ResolveAppearance skip the merge without reading the Appearance getter, which would
		/// create a holder.
		/// </summary>
		internal bool HasAppearance
		{
			get{ return this.ShouldSerializeAppearance(); }
		}
		#endregion //Appearance

        #region Appearances

		/// <summary>
		/// Returns a typed appearance Collection
		/// </summary>
        [LocalizedDescription("LD_UltraPeekPopup_P_Appearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
				{
					// Created on first read with a null constructor argument, and hooked so
					// changes inside the collection are reported as the Appearances property.
					this.appearances = new AppearancesCollection( null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearances;
			}
		}

		/// <summary>
		/// Returns a boolean indicating if anything has changed in the Appearances
		/// collection that should be serialized
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAppearances( )
        {
            // An empty or never-created collection is not serialized.
            return this.appearances != null && this.appearances.Count > 0;
        }
		/// <summary>
		/// Resets the collection by removing the object
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetAppearances( )
		{
			// Drops and unhooks the collection; the next read of Appearances creates a new empty
			// one.
			if ( this.appearances != null )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
        }
        #endregion //Appearances

		#region AutoHideDelay

        /// <summary>
        /// Indicates the time out delay (in milliseconds) before the peek will close by itself.  A value of 0 indicates no time out.  The default value is 0.
        /// </summary>
        [DefaultValue(0)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraPeekPopup_P_AutoHideDelay")]
        public int AutoHideDelay
		{
			get
			{
				return this.autoHideDelay;
			}

			set
			{
				// Negative values throw before anything is stored, so the field never holds a
				// negative delay. Zero is accepted.
				if (value < 0)
					throw new ArgumentException(SR.GetString("LE_AutoHideDelayMustBeZeroOrGreater"));

				// Only a real change is reported, and OnPropertyChanged then skips UpdatePeek for
				// this id.
				if (value != this.autoHideDelay)
				{
					this.autoHideDelay = value;
					this.NotifyPropChange(PeekPopupPropertyIds.AutoHideDelay);
				}
			}
		}

        #endregion //AutoHideDelay

        #region ButtonStyle

        /// <summary>
        /// Indicates the style of the buttons displayed by the popup.
        /// </summary>
        [DefaultValue(UIElementButtonStyle.Default)]
        [LocalizedDescription("LD_UltraPeekPopup_P_ButtonStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementButtonStyle ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }

            set
            {
                // Validation runs only when the value differs, so assigning the current value
                // never throws. VerifyIsValidEnum checks any new value, including a cast integer.
                if (value != this.buttonStyle)
                {
                    Utilities.VerifyIsValidEnum(typeof(UIElementButtonStyle), (int)value);
                    this.buttonStyle = value;
                    this.NotifyPropChange(PeekPopupPropertyIds.ButtonStyle);
                }
            }
        }

        #endregion //ButtonStyle
        
		#region Caption

        /// <summary>
        /// Indicates the text of the caption.
        /// </summary>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraPeekPopup_P_Caption")]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, " + Infragistics.Win.AssemblyRef.Design, typeof(UITypeEditor))]
        public string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                // Compared by string value; null and "" are different values, so switching between
                // them notifies, although HasCaption treats both as no text.
                if (value == this.caption)
                    return;

                this.caption = value;
                this.NotifyPropChange(PeekPopupPropertyIds.Caption);
            }
        }

		#endregion //Caption

        #region CaptionAppearance

        /// <summary>
        /// Returns or sets the appearance of the caption.
        /// </summary>
        [LocalizedDescription("LD_UltraPeekPopup_P_CaptionAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase CaptionAppearance
        {
            get
            {
                // Same lazy pattern as Appearance; the caption holder is bound to the same
                // Appearances collection as the body holder.
                if (this.captionAppearanceHolder == null)
                {
                    this.captionAppearanceHolder = new AppearanceHolder();
                    this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.captionAppearanceHolder.Collection == null)
                    this.captionAppearanceHolder.Collection = this.Appearances;

                return this.captionAppearanceHolder.Appearance;
            }

            set
            {
                if (this.captionAppearanceHolder == null)
                {
                    this.captionAppearanceHolder = new AppearanceHolder();
                    this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.captionAppearanceHolder.Collection == null)
                    this.captionAppearanceHolder.Collection = this.Appearances;

                // Reference comparison, as for Appearance; reassigning the current object does not
                // notify.
                if (value != this.captionAppearanceHolder.Appearance)
                {
                    this.captionAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PeekPopupPropertyIds.CaptionAppearance);
                }
            }
        }

        /// <summary>
        /// Returns a boolean indicating if anything has changed in the appearance
        /// that would necessitate that it be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeCaptionAppearance()
        {
            // Same three-part test as ShouldSerializeAppearance, applied to the caption holder.
            return this.captionAppearanceHolder != null &&
                this.captionAppearanceHolder.HasAppearance && this.captionAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the CaptionAppearance property to its default value by removing its Appearance object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCaptionAppearance()
        {
            // No-op, with no notification, when the caption appearance holds nothing serializable.
            if (this.ShouldSerializeCaptionAppearance())
            {
                this.captionAppearanceHolder.Reset();
                this.NotifyPropChange(PeekPopupPropertyIds.CaptionAppearance);
            }
        }

        /// <summary>
        /// Used by ResolveCaptionAppearance to merge only an existing caption appearance, without
        /// creating one through the getter.
        /// </summary>
        internal bool HasCaptionAppearance
        {
            get { return this.ShouldSerializeCaptionAppearance(); }
        }
        #endregion //CaptionAppearance

        #region CaptionButtons

        /// <summary>
        /// Collection of buttons for the caption on the left side.
        /// </summary>
        [LocalizedDescription("LD_UltraPeekPopup_P_CaptionButtonsLeft")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PeekCaptionButtonsCollection CaptionButtonsLeft
        {
            get
            {
                // Created on first read and hooked so button changes reach OnSubObjectPropChanged.
                // Such changes are not matched there and arrive as None.
                if (this.captionButtonsLeft == null)
                {
                    this.captionButtonsLeft = new PeekCaptionButtonsCollection();
                    this.captionButtonsLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.captionButtonsLeft;
            }
        }

        /// <summary>
        /// Called by the property grid to determine whether to serialize the property.
        /// </summary>
        protected bool ShouldSerializeCaptionButtonsLeft()
        {
            // Only a non-empty collection is written by the designer serializer.
            return this.captionButtonsLeft != null && this.captionButtonsLeft.Count > 0;
        }

        /// <summary>
        /// Resets CaptionButtonsLeft
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCaptionButtonsLeft()
        {
            // Clears the existing collection in place, so the instance and its change subscription
            // stay the same.
            if (this.captionButtonsLeft != null)
            {
                this.captionButtonsLeft.Clear();
            }
        }

        /// <summary>
        /// Indicates whether there are items in the CaptionButtonsLeft collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasButtonsLeft
        {
            get
            {
                // Reads the field directly, so asking the question never creates the collection.
                return this.captionButtonsLeft != null && this.captionButtonsLeft.Count > 0;
            }
        }

        /// <summary>
        /// Collection of buttons for the caption on the right side.
        /// </summary>
        [LocalizedDescription("LD_UltraPeekPopup_P_CaptionButtonsRight")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PeekCaptionButtonsCollection CaptionButtonsRight
        {
            // Lazy creation and hooking, as for CaptionButtonsLeft.
            get
            {
                if (this.captionButtonsRight == null)
                {
                    this.captionButtonsRight = new PeekCaptionButtonsCollection();
                    this.captionButtonsRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.captionButtonsRight;
            }
        }

        /// <summary>
        /// Called by the property grid to determine whether to serialize the property.
        /// </summary>
        protected bool ShouldSerializeCaptionButtonsRight()
        {
            // Same rule as the left side: serialize only when the collection has items.
            return this.captionButtonsRight != null && this.captionButtonsRight.Count > 0;
        }

        /// <summary>
        /// Resets the CaptionButtonsRight
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCaptionButtonsRight()
        {
            // Clears in place, keeping the same collection instance.
            if (this.captionButtonsRight != null)
            {
                this.captionButtonsRight.Clear();
            }
        }

        /// <summary>
        /// Indicates whether there are items in the CaptionButtonsRight collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasButtonsRight
        {
            get
            {
                // Field-based check; it does not allocate a collection.
                return this.captionButtonsRight != null && this.captionButtonsRight.Count > 0;
            }
        }
        #endregion //CaptionButtons

        #region CaptionMargin

        /// <summary>
        /// Get/set the padding applied to the caption.
        /// </summary>
        [DefaultValue(null)]
        [LocalizedDescription("LD_UltraPeekPopup_P_CaptionMargin")]
        [LocalizedCategory("LC_Appearance")]
        public Padding? CaptionMargin
        {
            get
            {
                return this.captionMargin;
            }

            set
            {
                // Comparison of nullables: null versus an explicit Padding.Empty counts as a
                // change, since null means "use the resolved default".
                if (this.captionMargin != value)
                {
                    this.captionMargin = value;
                    this.NotifyPropChange(PeekPopupPropertyIds.CaptionMargin);
                }
            }
        }

        #endregion //CaptionMargin

        #region Content

        /// <summary>
        /// Indicates the control being displayed within the popup.
        /// </summary>
        [DefaultValue(null)]
        [LocalizedDescription("LD_UltraPeekPopup_P_Content")]
        [LocalizedCategory("LC_Data")]
        [TypeConverter("Infragistics.Win.Design.Misc.UltraPeekPopupContentConverter, " + Infragistics.Win.AssemblyRef.Design)]
        public Control Content
        {
            get
            {
                return this.content;
            }

            set
            {
                // Assigning the same control is a no-op, even while the popup is displayed.
                if (value == this.content)
                    return;

                // Replacing the content of an open popup throws InvalidOperationException; callers
                // must Close first.
                if (this.isDisplayed)
                    throw new InvalidOperationException(SR.GetString("LE__Exception_7"));

                this.content = value;

                // The new content is hidden through HideControl while it is not in the popup. A
                // previous content control is left as it is.
                this.HideControl(value);

                this.NotifyPropChange(PeekPopupPropertyIds.Content);
            }
        }

        #endregion //Content

        #region ContentMargin

        /// <summary>
        /// Get/set the padding applied to the content.
        /// </summary>
        [DefaultValue(null)]
        [LocalizedDescription("LD_UltraPeekPopup_P_ContentMargin")]
        [LocalizedCategory("LC_Appearance")]
        public Padding? ContentMargin
        {
            get
            {
                return this.contentMargin;
            }

            set
            {
                // Same null-versus-value rule as CaptionMargin.
                if (this.contentMargin != value)
                {
                    this.contentMargin = value;
                    this.NotifyPropChange(PeekPopupPropertyIds.ContentMargin);
                }
            }
        }

        /// <summary>
        /// Explicit ContentMargin wins. Otherwise the margin depends on whether a caption area
        /// exists. Example: ContentMargin null with one right caption button gives
        /// Default_PeekContentMargin; with no text and no buttons it gives
        /// Default_PeekContentNoCaptionMargin.
        /// </summary>
        private Padding ContentMarginResolved
        {
            get
            {
                if (this.contentMargin.HasValue)
                    return this.contentMargin.Value;

                if (!this.HasCaption)
                    return Constants.Default_PeekContentNoCaptionMargin;

                return Constants.Default_PeekContentMargin;
            }
        }
        #endregion //ContentMargin

        #region PeekLocation

        /// <summary>
        /// Indicates which side of the adjacent control the peek popup should position itself.
        /// </summary>
        [DefaultValue(typeof(Infragistics.Win.Peek.PeekLocation), "Default")]
        [LocalizedDescription("LD_UltraPeekPopup_P_PeekLocation")]
        [LocalizedCategory("LC_Behavior")]
        public Infragistics.Win.Peek.PeekLocation PeekLocation
        {
            get
            {
                return this.peekLocation;
            }

            set
            {
                // Validated only when different, then reported. The value takes effect through
                // PreferredLocation unless a Show call supplied its own location.
                if (value != this.peekLocation)
                {
                    Utilities.VerifyIsValidEnum(typeof(Infragistics.Win.Peek.PeekLocation), (int)value);
                    this.peekLocation = value;
                    this.NotifyPropChange(PeekPopupPropertyIds.PeekLocation);
                }
            }
        }

        #endregion //PeekLocation

        #region Style

        /// <summary>
        /// Indicates the display style used by the UltraPeekPopup.
        /// </summary>
        [DefaultValue(PeekStyle.Default)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraPeekPopup_P_Style")]
        public PeekStyle Style
        {
            get
            {
                return this.style;
            }

            set
            {
                // Unlike ButtonStyle and PeekLocation, the value is validated before the
                // comparison, so an out-of-range value throws even in cases where it would
                // otherwise be ignored.
                Utilities.VerifyIsValidEnum(typeof(PeekStyle), (int)value);

                if (value != this.style)
                {
                    this.style = value;
                    this.NotifyPropChange(PeekPopupPropertyIds.Style);
                }
            }
        }

        internal PeekStyle StyleResolved
        {
            get
            {
                // Default is mapped to Office2013, so ColorTable's Default case is never reached
                // through this property.
                return this.style == PeekStyle.Default ? PeekStyle.Office2013 : this.style;
            }
        }


        #endregion //Style

        #region SubObjectPropChangeHandler

        /// <summary>
        /// One delegate instance is cached and used for every += and -= on sub-objects, so
        /// subscriptions and removals always pass the same handler.
        /// </summary>
        private Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;


        /// <summary>
        /// Called when a sub object's property has changed. 
        /// </summary>
        /// <param name="propChange">Describes the property change.</param>
        protected void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Maps the sender of a nested change to the property it belongs to; anything else
            // stays None. When propChange is null and the appearances collection was never
            // created, both sides are null and the first test matches.
            object source = propChange != null ? propChange.Source : null;
            PeekPopupPropertyIds propId = PeekPopupPropertyIds.None;
            if (source == this.appearances)
            {
                propId = PeekPopupPropertyIds.Appearances;
            }
            else if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance && source == this.appearanceHolder.RootAppearance)
            {
                propId = PeekPopupPropertyIds.Appearance;
            }
            else if (this.captionAppearanceHolder != null && this.captionAppearanceHolder.HasAppearance && source == this.captionAppearanceHolder.RootAppearance)
            {
                propId = PeekPopupPropertyIds.CaptionAppearance;
            }
            // The original change is passed along as the nested change. Example: adding a caption
            // button arrives here, matches nothing, and is reported as None, so OnPropertyChanged
            // takes its default branch and raises UpdatePeek.
            this.NotifyPropChange(propId, propChange);
        }
        #endregion //SubObjectPropChangeHandler

        #region ResolveAppearance

        /// <summary>
        /// Layers the body appearance in order: style role before control settings, the user's
        /// Appearance, style role after, then defaults. All stages share the same data and request
        /// flags, and the default stage fills only what is still unset and requested.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            RoleState state = RoleState.Normal;
            ComponentRole componentRole = this.ComponentRole;
            // Tells whether the application style applies before or after the control's own
            // settings, and whether those settings are used at all.
            ResolutionOrderInfo ri = ComponentRole.GetResolutionOrderInfo(componentRole);
            // The role may be null, for example with no style library loaded; both role steps are
            // guarded against that.
            UIRole role = StyleUtils.GetRole(componentRole, StyleUtils.Role.UltraPeekPopup);

            if (role != null && ri.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            // HasAppearance avoids the Appearance getter, which would otherwise create an empty
            // holder just to merge nothing.
            if (ri.UseControlInfo && this.HasAppearance)
            {
                this.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if (role != null && ri.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            this.ResolveDefaultAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Same layering for the caption role and CaptionAppearance, followed by caption defaults,
        /// then the full body resolution for whatever remains requested.
        /// </summary>
        internal void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            RoleState state = RoleState.Normal;
            ComponentRole componentRole = this.ComponentRole;
            ResolutionOrderInfo ri = ComponentRole.GetResolutionOrderInfo(componentRole);
            UIRole role = StyleUtils.GetRole(componentRole, StyleUtils.Role.UltraPeekPopupCaption);

            if (role != null && ri.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            if (ri.UseControlInfo && this.HasCaptionAppearance)
            {
                this.CaptionAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (role != null && ri.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, state);

            this.ResolveDefaultCaptionAppearance(ref appearance, ref requestedProps);

            // Runs after the caption defaults, which have already claimed back color, border color
            // and both text alignments when requested. So only other properties, such as fore
            // color or font, can be inherited from the body.
            this.ResolveAppearance(ref appearance, ref requestedProps);
        }

        private void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Default colors depend on Style through the color table; the alignment defaults below
            // do not.
            MicrosoftColorTable colorTable = this.ColorTable;
            AppearancePropFlags propToResolve = AppearancePropFlags.BackColor;

            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                // The flag is cleared only if the assignment registered as set. A color-table
                // value that does not count as set leaves the property requested.
                appearance.BackColor = colorTable.OfficeNavBarPeekBackColor;

                if (appearance.HasPropertyBeenSet(propToResolve))
                    requestedProps &= ~propToResolve;
            }

            propToResolve = AppearancePropFlags.BorderColor;

            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                appearance.BorderColor = colorTable.OfficeNavBarPeekBorderColor;

                if (appearance.HasPropertyBeenSet(propToResolve))
                    requestedProps &= ~propToResolve;
            }

            propToResolve = AppearancePropFlags.TextHAlign;

            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                // The alignment defaults are plain values, so the flag is cleared right after
                // assignment.
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~propToResolve;
            }

            propToResolve = AppearancePropFlags.TextVAlign;

            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                // Top alignment completes the four body defaults; anything else still requested is
                // left for callers.
                appearance.TextVAlign = VAlign.Top;
                requestedProps &= ~propToResolve;
            }
        }

        private void ResolveDefaultCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Caption back and border colors default to Transparent rather than to the color-table
            // values used for the body.
            AppearancePropFlags propToResolve = AppearancePropFlags.BackColor;

            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                appearance.BackColor = Color.Transparent;
                requestedProps &= ~propToResolve;
            }

            propToResolve = AppearancePropFlags.BorderColor;

            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                appearance.BorderColor = Color.Transparent;
                requestedProps &= ~propToResolve;
            }

            propToResolve = AppearancePropFlags.TextHAlign;

            // The caption text defaults to left and top alignment, matching the body defaults.
            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~propToResolve;
            }

            propToResolve = AppearancePropFlags.TextVAlign;

            if (!appearance.HasPropertyBeenSet(propToResolve) && (requestedProps & propToResolve) != 0)
            {
                appearance.TextVAlign = VAlign.Top;
                requestedProps &= ~propToResolve;
            }
        }
        #endregion //ResolveAppearance

        #region Show

        /// <summary>
        /// Displays the popup.
        /// </summary>
        /// <param name="peekLocation">Specifies the PeekLocation for the UltraPeekPopup.</param>
        public void Show(PeekLocation peekLocation = PeekLocation.Default)
        {
            // Uses the cursor's current screen position as a 1×1 exclusion point and gives no
            // owner, so Show creates the hidden owner form.
            this.Show(Control.MousePosition, peekLocation);
        }

        /// <summary>
        /// Displays the popup.
        /// </summary>
        /// <param name="location">A Point representing the Top/Left coordinates of the element that will be used to determine the position of this control within its parent.</param>
        /// <param name="peekLocation">Specifies the PeekLocation for the UltraPeekPopup.</param>
        public void Show(Point location, PeekLocation peekLocation = PeekLocation.Default)
        {
            // A null owner ends up as a PopupInfo without an owner, so a hidden null-owner form is
            // created during Show.
            this.Show(null, location, peekLocation);
        }

        /// <summary>
        /// Displays the popup.
        /// </summary>
        /// <param name="owner">Indicates the IWin32Window that will own the popup.</param>
        /// <param name="peekLocation">Specifies the PeekLocation for the UltraPeekPopup.</param>
        public void Show(Control owner, PeekLocation peekLocation = PeekLocation.Default)
        {
            // Point.Empty produces Rectangle.Empty, so the exclusion rectangle falls back to the
            // owner's display rectangle converted to screen coordinates.
            this.Show(owner, Point.Empty, peekLocation);
        }

        /// <summary>
        /// Displays the popup.
        /// </summary>
        /// <param name="owningElement">A UIElement that identifies the owning control and location.</param>
        /// <param name="peekLocation">Specifies the PeekLocation for the UltraPeekPopup.</param>
        public void Show(UIElement owningElement, PeekLocation peekLocation = PeekLocation.Default)
        {
            // A null element behaves like the parameterless overload and ignores the given
            // peekLocation, since Default is passed.
            if (owningElement == null)
            {
                this.Show(PeekLocation.Default);
                return;
            }

            Control control = owningElement.Control;

            // An element without a control returns before Opening is raised, so no events fire.
            if (control == null)
                return;

            // DrawingRect is in the control's client coordinates and is converted to screen
            // coordinates, the space used for the exclusion rectangle.
            this.Show(control, control.RectangleToScreen(owningElement.DrawingRect), peekLocation);
        }

        /// <summary>
        /// Displays the popup.
        /// </summary>
        /// <param name="owner">Indicates the parent control which the popup is associated with.</param>
        /// <param name="location">A Point representing the Top/Left coordinates of the element that will be used to determine the position of this control within its parent.</param>
        /// <param name="peekLocation">Specifies the PeekLocation for the UltraPeekPopup.</param>
        public void Show(Control owner, Point location, PeekLocation peekLocation = PeekLocation.Default)
        {
            // A non-empty point becomes a 1×1 rectangle; for example, (200, 150) gives
            // Rectangle(200, 150, 1, 1). The point (0, 0) counts as empty and produces
            // Rectangle.Empty, which triggers the source-control fallback.
            this.Show(owner, !location.IsEmpty ? new Rectangle(location, new Size(1, 1)) : Rectangle.Empty, peekLocation);
        }

        /// <summary>
        /// Displays the popup.
        /// </summary>
        /// <param name="owner">Indicates the parent control which the popup is associated with.</param>
        /// <param name="exclusionRect">Indicates the bounds of the control that the popup will be adjacent to.</param>
        /// <param name="peekLocation">Specifies the PeekLocation for the UltraPeekPopup.</param>
        public void Show(Control owner, Rectangle exclusionRect, PeekLocation peekLocation = PeekLocation.Default)
        {
            // The owner doubles as the source control. With a null owner the source is null, so no
            // fallback rectangle exists.
            PopupInfo info = new PopupInfo(owner);
            info.ExclusionRect = exclusionRect;
            info.SourceControl = owner;

            this.Show(info, peekLocation);
        }

        /// <summary>
        /// Displays the popup.
        /// </summary>
        /// <param name="info">Provides information on where the popup will appear.  Can be null.</param>
        public virtual void Show(PopupInfo info)
        {
            // Overridable entry point; it always uses the Default location, which defers to the
            // PeekLocation property.
            this.Show(info, PeekLocation.Default);
        }

        /// <summary>
        /// Displays the popup defined by the specified info.
        /// </summary>
        /// <param name="info">Provides information on where the popup will appear.  Can be null.</param>
        /// <param name="peekLocation">Specifies the PeekLocation for the UltraPeekPopup.</param>
        public void Show(PopupInfo info, Infragistics.Win.Peek.PeekLocation peekLocation)
        {
            // Showing again while open first closes the current display through DropDownManager.
            if (this.IsDisplayed)
                this.Close();

            // Opening is raised before the info and content checks, so handlers run even when
            // nothing will be shown.
            CancelEventArgs args = new CancelEventArgs();
            this.OnOpening(args);

            if (args.Cancel)
                return;

            // Returns silently with no Opened event when there is no info or no content. Because
            // this happens after Opening, a handler may still set Content in time.
            if (info == null || this.content == null)
                return;

            Control owner = info.Owner;

            // With no owner, a hidden tool-window form placed at a large negative screen position,
            // top-most and activated, serves as the owner. OnDropDownManagerCloseUp closes it.
            if (owner == null)
            {
                Form form = this.CreateNullOwnerForm();
                owner = form;
                this.nullOwnerForm = form;

                // Keeps the hidden owner form off the taskbar.
                form.ShowInTaskbar = false;

                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(-10000, -10000);
                form.TopMost = true;
                form.Show();
                form.Activate();
            }

            // These fields back the IPeekOwner members Owner, ExclusionRect and PreferredLocation,
            // so they are all set before this popup is handed to ShowPeek.
            this.popupOwner = owner;
            this.sourceControl = info.SourceControl;
            this.exclusionRect = info.ExclusionRect;
            this.peekLocationShowProvided = peekLocation;

            this.PeekControl.ShowPeek(this);

            // The displayed state is read from DropDownManager instead of assumed. If the owner
            // did not drop down, the content is not registered and Opened is not raised.
            this.isDisplayed = DropDownManager.IsDroppedDown(this.popupOwner);

            if (this.isDisplayed)
            {
                // Registers the content so FromControl can find this popup from the content or any
                // of its child controls.
                AddToDropDownList(this, this.content);
                this.OnOpened(EventArgs.Empty);
            }
        }

        private static void AddToDropDownList(UltraPeekPopup popup, Control droppedDownControl)
        {
            // Hashtable.Add throws ArgumentException if the same content control is already
            // registered, for instance one content displayed by two popups at once.
            DropDownList.Add(droppedDownControl, popup);
        }

        private static void RemoveFromDropDownList(UltraPeekPopup popup, Control droppedDownControl)
        {
            // Entries are keyed by content alone, so the popup argument does not affect which
            // entry goes. Removing an absent key does nothing.
            DropDownList.Remove(droppedDownControl);
        }

        /// <summary>
        /// A single table shared by every UltraPeekPopup instance, created on first use with an
        /// initial capacity of 4. No locking is done around it.
        /// </summary>
        private static Hashtable DropDownList
        {
            get
            {
                if (dropDownTable == null)
                    dropDownTable = new Hashtable(4);

                return dropDownTable;
            }
        }

        private static Hashtable dropDownTable = null;


        /// <summary>
        /// Returns the UltraPeekPopup in which the specified control resides.
        /// </summary>
        /// <param name="control">The object to find.</param>
        public static UltraPeekPopup FromControl(Control control)
        {
            // Checks every registered content control, matching either the control itself or any
            // descendant. It returns the first match, or null when nothing is displayed or nothing
            // matches.
            if (dropDownTable != null && DropDownList.Count > 0)
            {
                Hashtable hTable = dropDownTable;
                ICollection keys = hTable.Keys;
                foreach (Control keyControl in keys)
                {
                    if (control == keyControl || IsChildControl(keyControl, control))
                        return DropDownList[keyControl] as UltraPeekPopup;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search through the whole Controls tree below control, so cost grows with the
        /// number of descendants.
        /// </summary>
        private static bool IsChildControl(Control control, Control childControl)
        {
            for (int i = 0; i < control.Controls.Count; i++)
            {
                Control ctrl = control.Controls[i];
                if (childControl == ctrl)
                    return true;

                if (IsChildControl(ctrl, childControl))
                    return true;
            }
            return false;
        }
        #endregion //Show

        #region About

		/// <summary>
		/// Returns version information about the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true)]
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraPeekPopup_P_About")]
        [ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[MergableProperty(false)]
		public object About
		{
			get
			{
				// Always null; the property exists to carry the about-dialog editor in the
				// property grid.
				return null;
			}
		}
        #endregion //About

        #region IUltraLicensedComponent Implementation

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion 

        #region ISupportInitialize Implementation

        void ISupportInitialize.BeginInit()
        {
            // The flag is set before OnBeginInit runs, so overrides see IsInitializing as true.
            this.isInitializing = true;
            this.OnBeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            // The flag is already false when OnEndInit runs, so overrides see initialization as
            // finished.
            this.isInitializing = false;
            this.OnEndInit();
        }

        /// <summary>
        /// Called when initialization of the component begins.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

        /// <summary>
        /// Called when initialization of the component ends.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        #endregion //ISupportInitialize Implementation

        #region CreateComponentRole

        /// <summary>
        /// Creates the component role used for application styling.
        /// </summary>
        protected override ComponentRole CreateComponentRole()
        {
            // The role returned here is passed to the PeekControl constructor and drives
            // style-based appearance resolution.
            return new UltraPeekPopupComponentRole(this);
        }

        #endregion //CreateComponentRole

        #region AutoHideDelay

        /// <summary>
        /// The IPeekOwner members expose raw fields where no resolution is needed. The margins and
        /// location go through resolved properties instead.
        /// </summary>
        int IPeekOwner.AutoHideDelay
		{
			get
			{
				return this.autoHideDelay;
			}
		}

		#endregion //AutoHideDelay

        #region ButtonStyle

        UIElementButtonStyle IPeekOwner.ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }
        }

        #endregion //ButtonStyle

        #region Caption

        string IPeekOwner.Caption
        {
            get { return this.caption; }
        }

        #endregion //Caption

        #region CaptionButtons

        /// <summary>
        /// Goes through the public getters, so asking the owner for caption buttons creates empty
        /// collections if none exist.
        /// </summary>
        PeekCaptionButtonsCollection IPeekOwner.CaptionButtonsLeft 
        {
            get
            {
                return this.CaptionButtonsLeft;
            }
        }

        PeekCaptionButtonsCollection IPeekOwner.CaptionButtonsRight
        {
            get
            {
                return this.CaptionButtonsRight;
            }
        }

        #endregion //CaptionButtons

        #region CaptionMargin

        Padding IPeekOwner.CaptionMargin
        {
            get
            {
                // The peek receives the resolved margin, never null.
                return this.CaptionMarginResolved;
            }
        }

        #endregion //CaptionMargin

        #region Content

        Control IPeekOwner.Content
        {
            get
            {
                // Returns the hosted control as stored; it can be null only when the popup is not
                // shown, because Show requires content.
                return this.content;
            }
        }

        #endregion //Content

        #region ContentMargin

        Padding IPeekOwner.ContentMargin
        {
            get
            {
                // Resolved as well: explicit value, else the caption or no-caption default.
                return this.ContentMarginResolved;
            }
        }

        #endregion //ContentMargin

        #region ExclusionRect

        /// <summary>
        /// Uses the rectangle captured by Show when it is non-empty. Otherwise it uses the source
        /// control's display rectangle in screen coordinates, or Rectangle.Empty when there is no
        /// source control.
        /// </summary>
        Rectangle IPeekOwner.ExclusionRect
        {
            get
            {
                if (this.exclusionRect.IsEmpty)
                {
                    if (this.sourceControl != null)
                        return this.sourceControl.RectangleToScreen(this.sourceControl.DisplayRectangle);
                }

                return this.exclusionRect;
            }
        }

        #endregion //ExclusionRect

        #region OnPeekClosed

        void IPeekOwner.OnPeekClosed()
        {
            // The close notification from the peek runs the same cleanup as a drop-down close-up.
            this.OnDropDownManagerCloseUp(this, EventArgs.Empty);
        }

        #endregion //OnPeekClosed

        #region Owner

        Control IPeekOwner.Owner
        {
            get
            {
                // Either the caller's owner control or the hidden null-owner form; null once the
                // popup has closed up.
                return this.popupOwner;
            }
        }

        #endregion //Owner

        #region PreferredLocation

        /// <summary>
        /// Precedence: the location passed to Show, then the PeekLocation property, then Bottom.
        /// Example: property Left and Show(..., Default) gives Left; Show(..., Top) gives Top; both
        /// Default gives Bottom.
        /// </summary>
        PeekLocation IPeekOwner.PreferredLocation
        {
            get
            {
                if (this.peekLocationShowProvided != PeekLocation.Default)
                    return this.peekLocationShowProvided;

                return this.PeekLocationResolved;
            }
        }

        #endregion //PreferredLocation

        #region ResolveAppearance/ResolveCaptionAppearance

        /// <summary>
        /// The uiRole argument is not used; the role comes from StyleUtils inside
        /// ResolveAppearance.
        /// </summary>
        void IPeekOwner.ResolvePeekAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole)
        {
            this.ResolveAppearance(ref appearance, ref requestedProps);
        }

        void IPeekOwner.ResolvePeekCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole)
        {
            // Caption resolution also falls through to the body resolution for properties the
            // caption did not settle.
            this.ResolveCaptionAppearance(ref appearance, ref requestedProps);
        }

        #endregion //ResolveAppearance/ResolveCaptionAppearance

        #region UpdatePeek

        /// <summary>
        /// Explicit interface event stored in the same Events list as the public events, under its
        /// own key.
        /// </summary>
        event EventHandler IPeekOwner.UpdatePeek
        {
            add { this.Events.AddHandler(EventUpdatePeek, value); }
            remove { this.Events.RemoveHandler(EventUpdatePeek, value); }
        }

        private static readonly object EventUpdatePeek = new object();

        /// <summary>
        /// Raised from OnPropertyChanged for every popup property id except AutoHideDelay, so
        /// subscribers can refresh an open peek.
        /// </summary>
        internal void FireUpdatePeekEvent()
        {
            EventHandler eventHandler = (EventHandler)this.Events[EventUpdatePeek];

            if (eventHandler != null)
                eventHandler.Invoke(this, EventArgs.Empty);
        }

        #endregion //UpdatePeek

        #region Hide Inappropriate Properties

        /// <summary>
        /// Indicates whether the popup is currently displayed.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisplayed
        {
            // Reflects the field, which is set only after DropDownManager confirms the drop-down.
            get
            {
                return this.isDisplayed;
            }
        }

        bool IPopupItem.IsDisplayed 
        {
            get
            {
                return this.IsDisplayed; 
            }
        }

        Control IPopupItem.SourceControl
        {
            get
            {
                // Kept after closing, so it names the control the popup was last shown for.
                return this.sourceControl;
            }
        }

        /// <summary>
        /// Returns the control the popup was last shown for.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control SourceControl
        {
            get
            {
                return this.sourceControl;
            }
        }

        #endregion Hide Inappropriate Properties

        #region GetPopupItem/GetPopupList Implementation
        
        IPopupItem IPopupItemProvider.GetPopupItem(string key)
        {
            // The key is ignored; this component is its own single popup item.
            return this;
        }

        string[] IPopupItemProvider.GetPopupList()
        {
            // The one entry is the content's site name when sited, otherwise its Name. With no
            // content the array still has one element, which is null.
            string owningControl = null;

            if (this.content != null)
            {
                // Let's not use the name if its not sited. This way we can distinguish the difference
                // when using controls that may not yet be parented to a container or without a name.
                //
                if (this.content.Site != null)
                    owningControl = this.content.Site.Name;
                else
                    owningControl = this.content.Name;
            }

            string[] resultList = new string[] { owningControl };

            return resultList;
        }

        string IPopupItemProvider.VerifyPopupItemKey(string key)
        {
            // Returns the same name as GetPopupList whatever key is passed, or null when there is
            // no content.
            string owningControl = null;

            if (this.content != null)
            {
                // Let's not use the name if its not sited. This way we can distinguish the difference
                // when using controls that may not yet be parented to a container or without a name.
                //
                if (this.content.Site != null)
                    owningControl = this.content.Site.Name;
                else
                    owningControl = this.content.Name;
            }

            return owningControl;
        }

        #endregion //GetPopupItem/GetPopupList Implementation

        #region OnDropDownManagerCloseUp

        private void OnDropDownManagerCloseUp(object sender, EventArgs e)
        {
            // Resets displayed state, the per-call location and the owner. The source control and
            // exclusion rectangle are kept until the next Show.
            this.isDisplayed = false;
            this.peekLocationShowProvided = PeekLocation.Default;
            this.popupOwner = null;

            // Unregisters the content from the shared table so FromControl no longer maps it to
            // this popup.
            RemoveFromDropDownList(this, this.content);

            if ( this.nullOwnerForm != null )
            {
                // The hidden owner form is closed only if it is not already disposing or disposed,
                // and the reference is dropped either way.
                if ( !this.nullOwnerForm.Disposing &&
                     !this.nullOwnerForm.IsDisposed )
                     this.nullOwnerForm.Close();

                this.nullOwnerForm = null;
            }

            // Closed is raised last, after all state is reset, so handlers can call Show again.
            this.OnClosed(EventArgs.Empty);
        }
        #endregion //OnDropDownManagerCloseUp

        #region OnControlMouseEnterElementMouseLeaveElement

        private void OnControlMouseEnterElement(object sender, UIElementEventArgs e)
        {
            ((IUltraControl)this).FireMouseEnterElement(e);
        }

        private void OnControlMouseLeaveElement(object sender, UIElementEventArgs e)
        {
            ((IUltraControl)this).FireMouseLeaveElement(e);
        }

        #endregion //OnControlMouseEnterElementMouseLeaveElement

        #region CreateNullOwnerForm
        private Form CreateNullOwnerForm()
        {
            // Creating the tool-window form demands unmanaged-code permission. If that demand
            // fails with SecurityException, a plain Form is used, which lacks the tool-window
            // extended style.
            try
            {
                return this.CreateNullOwnerFormUnsafe();
            }
            catch (SecurityException)
            {
                return new Form();
            }
        }

        /// <summary>
        /// Declarative demand, checked when this method is called, so the SecurityException reaches
        /// the try block in CreateNullOwnerForm.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode=true)]
        private Form CreateNullOwnerFormUnsafe()
        {
            return new ToolWindow();
        }

        /// <summary>
        /// Form that adds the tool-window extended style when its handle is created, which keeps
        /// the hidden owner out of the taskbar and Alt+Tab.
        /// </summary>
        private class ToolWindow : Form
        {
            protected override CreateParams CreateParams
            {
                get{
                    // The base parameters are kept and only the extended-style bit is added.
                    CreateParams cp = base.CreateParams;
                    cp.ExStyle |= 0x80; // WS_EX_TOOLWINDOW
                    return cp;
                }
            }
        }
        #endregion //CreateNullOwnerForm

        #region Miscellaneous

        #region HideControl
        // We need to make sure the content is hidden while not in the popup.
        //
        private void HideControl(Control control)
        {
            // Visible is set through the component model's property descriptor when there is one,
            // so any override of Visible registered there receives the value. Direct assignment is
            // the fallback.
            if (control != null)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
                PropertyDescriptor prop = properties == null ? null : properties["Visible"];

                if (prop != null)
                    prop.SetValue(control, (bool)false);
                else
                    control.Visible = false;
            }
        }
        #endregion //HideControl

        #region Close

        /// <summary>
        /// Closes the popup
        /// </summary>
        public virtual void Close()
        {
			// Closing a popup that is not displayed does nothing.
			if (!this.IsDisplayed)
				return;

            // The flag is cleared before CloseDropDown, so a nested Close made while the drop-down
            // is closing returns at the first check.
            this.isDisplayed = false;
            DropDownManager.CloseDropDown(this.popupOwner);
        }
 
        #endregion //Close

        #region UltraPeekPopupComponentRole

        /// <summary>
        /// Ties the popup to the application style library under its own component name. Style
        /// changes repaint the peek control, role names are cached per role instance, and calls are
        /// synchronized through the content control.
        /// </summary>
        private class UltraPeekPopupComponentRole : ComponentRole
        {
            internal UltraPeekPopupComponentRole(UltraPeekPopup ultraPeekPopup)
                : base(ultraPeekPopup, StyleUtils.GetComponentName(StyleUtils.ComponentType.UltraPeekPopup))
            {
            }

            internal UltraPeekPopup PeekPopup
            {
                get { return this.Component as UltraPeekPopup; }
            }

            protected override void OnStyleChanged()
            {
                // Repaints only an existing peek control with a handle; it does not create one.
                this.PeekPopup.InvalidateControls();
            }

            protected override string[] GetRoleNames()
            {
                // Computed on first request and reused for the life of this role instance.
                if (this.cachedRoleNames == null)
                    this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

                return this.cachedRoleNames;
            }

            protected override ISynchronizeInvoke SynchronizingObject
            {
                get
                {
                    // Control implements ISynchronizeInvoke, so the content marshals calls. With
                    // no content this returns null.
                    return this.PeekPopup.Content;
                }
            }

            private string[] cachedRoleNames = null;
        }

        #endregion //UltraPeekPopupComponentRole

        #endregion //Misc
    }

	#endregion //UltraPeekPopup/UltraPeekPopupComponentRole
}
