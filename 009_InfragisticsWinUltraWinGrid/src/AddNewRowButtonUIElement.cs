using System;
using Infragistics.Win;
using System.Windows.Forms;

using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement for the Add Row Button.
	/// </summary>
	public class AddNewRowButtonUIElement : ButtonUIElement
	{
		/// <summary>
		/// Created lazily in AccessibilityInstance and reused afterwards.
		/// </summary>
		private AccessibleObject accessibleObject;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="band">Band to which this button pertains</param>
		public AddNewRowButtonUIElement ( UIElement parent, UltraGridBand band )
			: base( parent )
		{
			// Also called when the parent reuses this element for another band; the band is the
			// only per-band state kept.
			this.Initialize( band );

			// Subscribed once here and removed in OnDispose, so reuse through Initialize never
			// adds a second handler.
			this.ElementClick += new UIElementEventHandler(LeftClick);
		}

		internal void Initialize( UltraGridBand band )
		{
			this.PrimaryContext = band;
		}

		/// <summary>
		/// Overridden. Called when this UIElement is about to be disposed. 
		/// </summary>
		protected override void OnDispose()
		{
			this.ElementClick -= new UIElementEventHandler(LeftClick);

			base.OnDispose ();
		}

        /// <summary>
		/// Returns true if the element is enabled.
		/// </summary>
        public override bool Enabled { get { return base.Enabled && this.Band.AddNewBoxButtonEnabledResolved; } }

		/// <summary>
		/// The UltraGridBand corresponding to this button.
		/// </summary>
		protected UltraGridBand Band
		{
			get { return (UltraGridBand)this.PrimaryContext; }
		}

		#region ButtonStyle

		/// <summary>
		/// Returns the resolved button style for this element. Elements that don't derive from ButtonElement
		/// should return UIElementButtonStyle.Button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle	
		{
			get 
            {
                UltraGridBand band = this.Band;
				// Style is resolved per band, so buttons of different bands can differ.
				return band.Layout.AddNewBox.GetButtonStyleResolved( band );
			}
		}
		#endregion ButtonStyle

		#region InitControlAppearance

		/// <summary>
		/// Called when appearance is needed from the control.  In this case,
		/// the control is the WinGrid and so it sets the appearance from
		/// the AddNewBox
		/// </summary>
		/// <param name="appData"><see cref="AppearanceData"/> structure to which resolved values are added</param>
		/// <param name="flags">Flags indicating the properties that still need to be resolved</param>
		protected override void InitControlAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			base.InitControlAppearance( ref appData, ref flags );
			
			// The trailing flag false/true separates the control pass from the default pass that
			// resolves before the control.
			this.Band.Layout.AddNewBox.ResolveButtonAppearance( ref appData, ref flags, false );

		}

		#endregion InitControlAppearance

		#region InitializeDefaultAppearance

		/// <summary>
		/// Called when appearance is needed from the control.  This is
		/// intended to be the resolved prior to retrieving the default
		/// appearance from the control, since for this element alone, the
		/// element takes precedence over the control.
		/// </summary>
		/// <param name="appData"><see cref="AppearanceData"/> structure to which resolved values are added</param>
		/// <param name="flags">Flags indicating the properties that still need to be resolved</param>
		protected override void InitializeDefaultAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			base.InitializeDefaultAppearance( ref appData, ref flags );
			
			this.Band.Layout.AddNewBox.ResolveButtonAppearance( ref appData, ref flags, true );
		}
		#endregion InitializeDefaultAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The text element only exists after the base positions its children.
			base.PositionChildElements ();


			// Adjust the dependent text so that we can have the underline 
			TextUIElementBase textElement = this.textElement;

			if ( null == textElement )
				textElement = (TextUIElementBase)this.GetDescendant( typeof(TextUIElementBase) );

			// Showing the hotkey prefix underlines the mnemonic character in the caption.
			if ( textElement != null )
				textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
		}

		#endregion  // PositionChildElements

		#region LeftClick
		private void LeftClick( object sender, UIElementEventArgs e )
		{
			// Enabled is checked again at click time, since the band setting may have changed
			// after drawing.
			if ( this.Enabled )				
				this.Band.InternalAddNew();
		}

        #endregion // LeftClick

		#region WantsMouseHoverNotification
		/// <summary>
		/// Returns true or false indicating whether the MouseHover event should be fired when the mouse pointer is in the boundaries of the element. 
		/// </summary>
		protected override bool  WantsMouseHoverNotification
		{
			get{ return true; }
		}
		#endregion WantsMouseHoverNotification

		#region OnMouseHover
		/// <summary>
		/// Called when the mouse hover delay passed. Please note that you have to override the WantsMouseHoverNotification to true for MouseHover events to be fired.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			// The cast is not checked here, so a grid that is not an UltraGrid would throw on the
			// tooltip lookup.
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			// A null tooltip text means no tooltip is shown; an empty string still shows one.
			if ( this.Band.AddButtonToolTipText != null )
			{
				ToolTip tooltipTool = grid.TooltipTool;

				if ( tooltipTool != null )
				{
					tooltipTool.SetMargin(1,1,1,1);
					tooltipTool.ToolTipText	= this.Band.AddButtonToolTipText;
					tooltipTool.Show();
				}
			}
		}
		#endregion OnMouseHover
		
		/// <summary>
		/// Called when the mouse leaves the boundaries of a ui element.
		/// </summary>
        protected internal override void OnMouseLeave()
        {
            base.OnMouseLeave();
            UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
            if (grid == null)
                return;

            // HasTooltipTool is checked first so that leaving a button does not create the tooltip
            // tool just to hide it.
            if (grid.HasTooltipTool)
			{
				ToolTip tooltipTool = grid.TooltipTool;

				if ( tooltipTool != null )
					tooltipTool.Hide();
                	
			}
		}
		

		#region IsAccessibleElement
		/// <summary>
		/// Returns true or false indicating if this element is accessible.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion IsAccessibleElement

		#region AccessibilityInstance
		

		/// <summary>
		/// Returns an object that can be used for accessibility purposes to examine and interact with this element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( this.accessibleObject == null )
					this.accessibleObject = this.Band.Layout.Grid.CreateAccessibilityInstance( this );

				return this.accessibleObject;
			}
		}
		#endregion AccessibilityInstance

		#region DrawTheme
        /// <summary>
        /// Overridden. Uses theme drawing to draw the expansion indicator. 
        /// </summary>
        /// <param name="drawParams">UIElement draw params.</param>
        /// <returns>Returns true</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // Theme drawing is used only for the Office2007SquareButton style; every other style
            // returns false and draws normally.
            return this.ButtonStyle == UIElementButtonStyle.Office2007SquareButton && base.DrawTheme(ref drawParams);
        }
		#endregion DrawTheme

		#region UIRole
		/// <summary>
		/// Overridden. Returns the <see cref="UIRole"/>
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Band, StyleUtils.Role.AddNewBoxButton );
			}
		}
		#endregion UIRole

        #region AddNewButtonAccessibleObject Class

        /// <summary>
        /// Accessible object for the Add New Button
        /// </summary>
        public class AddNewButtonAccessibleObject : ButtonElementAccessibleObject
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="element">Element for whom you are providing Accessibility.</param>
            public AddNewButtonAccessibleObject(AddNewRowButtonUIElement element)
                : base(element)
            { }

            private AddNewRowButtonUIElement Button
            {
                get
                {
                    return this.UIElement as AddNewRowButtonUIElement;
                }
            }

            private UltraGridBand Band
            {
                get
                {
                    return this.Button.Band;
                }
            }

            /// <summary>
            /// Gets the shortcut key for the accessible object.
            /// </summary>
            public override string KeyboardShortcut
            {
                get
                {
                    // The mnemonic is the character after the hotkey prefix in the caption; with
                    // none the shortcut is null.
                    char ch = Utilities.GetFirstMnemonicChar(this.Band.AddButtonCaptionResolved);

                    if (ch != '\0')
                        return new string(ch, 1);

                    return null;
                }
            }

            /// <summary>
            /// Gets or sets the name of the accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;
					
                    // A name set explicitly wins; otherwise the caption is used without its hotkey
                    // prefix characters.
                    if (name == null)
                        name = Utilities.StripMnemonics(this.Band.AddButtonCaptionResolved);

                    return name;
                }
                set
                {
                    base.Name = value;
                }
            }
        }

        #endregion AddNewButtonAccessibleObject Class

        #region IsUiaElement

        ///<inheritDoc/>
        public override bool IsUiaElement { get { return true; } }

        #endregion // IsUiaElement

        #region CreateUIAutomationProvider

        ///<inheritDoc/>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new AddNewRowButtonUIElementUiaProviderStub(this).Provider;
        }

        /// <summary>
        /// AddNewRowButtonUIElement automation provider stub.
        /// </summary>
        internal class AddNewRowButtonUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            /// <summary>
            /// Initializes a new instance of <see cref="AddNewRowButtonUIElementUiaProviderStub"/>
            /// </summary>
            /// <param name="addNewRowButtonUIElement"></param>
            internal AddNewRowButtonUIElementUiaProviderStub(AddNewRowButtonUIElement addNewRowButtonUIElement)
                : base(addNewRowButtonUIElement)
            { }

            #region Stub Members

            public UltraGridBand Band { get { return this.AddNewRowButtonUIElement.GetContext(typeof(UltraGridBand)) as UltraGridBand; } }
            public AddNewRowButtonUIElement AddNewRowButtonUIElement { get { return Context as AddNewRowButtonUIElement; } }

            #endregion //Stub Members

            #region Overrides Stubs

            protected internal override string GetDefaultName()
            {
                return this.Band.AddButtonCaptionResolved;
            }

            protected override string GetAutomationId()
            {
                // The band index makes the automation id distinct per band within one grid.
                return this.Band.Index.ToString();
            }

            public override ControlType GetControlType()
            {
                return ControlType.Button;
            }

            protected override bool GetIsEnabled()
            {
                // Reports only the band setting, not the base element's enabled state used by
                // Enabled.
                return this.Band.AddNewBoxButtonEnabledResolved;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            #endregion // Overrides Stubs
        }

        #endregion // CreateUIAutomationProvider
    }
}
