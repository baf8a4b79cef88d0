using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement for the item scroll buttons of the listbar.
	/// </summary>
	public class ListbarScrollButtonUIElement : ScrollButtonUIElement
	{
		#region Member Variables
		private AccessibleObject accessibleObject;
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">UIElement that contains this ListbarScrollButtonUIElement</param>
		/// <param name="scrollButton">The direction of the scroll button.</param>
		public ListbarScrollButtonUIElement( UIElement parent, ScrollButton scrollButton ) : base( parent, scrollButton )
		{
		}
		#endregion
		#region ScrollButtonType
		/// <summary>
		/// Returns or sets the direction of the scroll button; a reused element is pointed the other way.
		/// </summary>
		public new ScrollButton ScrollButtonType
		{
			get { return base.ScrollButtonType; }
			set { this.Initialize( value, this.AutoRepeatDelay, this.InitialAutoRepeatDelay ); }
		}
		#endregion //ScrollButtonType
		#region DrawForeground
		/// <summary>
		/// Paints the foreground of this UIElement.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure that contains drawing parameters</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			base.DrawForeground( ref drawParams );
		}
		#endregion //DrawForeground
		#region ButtonStyle
		/// <summary>
		/// Returns the button style for this button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get 
			{ 
				// Resolved from the selected group's settings, so the style can change whenever
				// the selected group does.
				return this.Group.SettingsResolved.HeaderButtonStyle;
			
			}
		}
		#endregion ButtonStyle
		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters the area of this UIElement.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// The finally block makes sure child elements are invalidated even if the base handler
			// throws, so the hover state is always redrawn.
			try
			{
				base.OnMouseEnter();

			}
			finally
			{
				this.DirtyChildElements( true );
			}
		}		
		#endregion //OnMouseEnter
		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves the area of this UIElement.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Check the group's explorer bar directly rather than going through the
			// control element, which could resolve the explorer bar before it is ready.
			UltraExplorerBarGroup exBar = this.Group;
			// if we don't have the ExplorerBar then return
            if (exBar == null || exBar.ExplorerBar == null)
				return;

			// Reached only once the group and its explorer bar exist; the child elements are
			// dirtied even if the base handler throws.
			try
			{
				base.OnMouseLeave();
			}
			finally
			{
				this.DirtyChildElements( true );
			}
		}		
		#endregion OnMouseLeave        
		#region InitAppearance
		
		/// <summary>
		/// Overridden. Called by the Appearance object to retrieve property settings.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure into which values should be resolved</param>
		/// <param name="requestedProps">Flags that specify which properties are being requested of the element</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Both are checked because Group itself depends on ExplorerBar; with either missing,
			// the appearance is left to the caller's defaults.
			if (this.Group == null || this.ExplorerBar == null)
				return;

			this.Group.ResolveScrollButtonAppearance( ref appearance, ref requestedProps, this.IsMouseOver );

			// if this is an XP-style button that is not explorerbar-style then swap the 1st and 2nd
			// backcolors when clicked.
			//
			if ( !this.ExplorerBar.IsExplorerBarStyle &&
				this.ExplorerBar.IsViewStyleXP &&
                this.IsMouseDownAndOver &&
				appearance.BackGradientStyle != GradientStyle.None &&
				appearance.BackGradientStyle != GradientStyle.Default )	//i.e.: not a solid back..
			{
				// Swapping the two gradient colours gives a pressed look. It applies only to
				// gradient backs, since a solid back would show no change.
				Color swapCol = appearance.BackColor2;
				appearance.BackColor2 = appearance.BackColor;
				appearance.BackColor = swapCol;
			}
			// Runs after the group's resolution and the swap, so the base only fills in properties
			// still left unresolved.
			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion
		#region DrawTheme
		/// <summary>
		/// Called to allow element to draw itself using the current visual style (if enabled). Base method returns false indicating that the element was not drawn.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure used for passing information that may be needed when drawing the element</param>
		/// <remarks>
        /// <p class="body">This method is used to draw an element using the current theme. Overrides of this method should return false if no drawing was 
        /// done so that the <i>AppearanceBase</i>settings may be used to draw the element. If DrawTheme is supported then Themed Drawing of AppearanceBases will be supported if drawing was performed.</p>
        /// <p class="body"><i><b>Note:</b> DrawTheme may be called repeatedly during the drawing of an element. This can occur if there are multiple 'layers' to the drawing (DrawBackColor, DrawBorders, etc...).</i></p>
        /// </remarks>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			if ( this.ExplorerBar == null )
				return false;

			// Themed drawing is tried only for the ExplorerBar and Office2003 view styles; the
			// other styles always fall back to appearance-based drawing.
			return ( this.ExplorerBar.IsViewStyleExplorerBar ||
				this.ExplorerBar.IsViewStyleOffice2003 ) && base.DrawTheme( ref drawParams );
		}
		#endregion
        #region OnClick

        /// <summary>
        /// Called when this button is clicked. This terminates mouse capture.
        /// </summary>
        protected internal override void OnClick()
        {
            // A disabled button neither scrolls nor calls base.OnClick.
            if (!this.Enabled)
                return;

            try
            {
                bool isUp = this.ScrollButtonType == ScrollButton.Up;

                // When the last item is already fully visible, scrolling down is pointless, so
                // capture is released to stop the auto-repeat.
                if (!isUp && this.Group.IsLastItemFullyVisible)
                {
                    this.ControlElement.TerminateCapture();
                    return;
                }

                ScrollEventType scrollEventType = isUp ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;

                this.Group.DoVerticalScroll_Listbar(scrollEventType);

                // Checked again after scrolling, so capture ends as soon as the limit is reached,
                // whether at the bottom or at position 0 going up.
                if (!isUp && this.Group.IsLastItemFullyVisible ||
                    isUp && this.Group.ItemScrollPosition == 0)
                {
                    this.ControlElement.TerminateCapture();
                }

                // The whole control is dirtied because scrolling moves every item element, not
                // just this button.
                this.ExplorerBar.UIElement.DirtyChildElements(true);
            }
            finally
            {
                // base.OnClick runs even when the early return above was taken.
                base.OnClick();
            }
        }

        #endregion //OnClick

        #region UIRole

        /// <summary>
        /// Gets the <see cref="UIRole"/> (if any) that corresponds to the this element
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole( this.ExplorerBar, StyleUtils.Role.ItemScrollButton );
            }
        }

        #endregion //UIRole

        #region ExplorerBar
        /// <summary>
        /// Gets the associated UltraExplorerBar.
        /// </summary>
        public UltraExplorerBar ExplorerBar
        {
            // This is null when the control element's UltraControl is not an UltraExplorerBar.
            get { return this.ControlElement.UltraControl as UltraExplorerBar; }
        }
        #endregion ExplorerBar
        #region Group
        /// <summary>
        /// Gets the UltraExplorerBarGroup containing this button.
        /// </summary>
        public UltraExplorerBarGroup Group
        {
            // This is always the explorer bar's selected group, not a fixed owner, so it changes
            // when the selection changes; it throws if ExplorerBar is null.
            get{ return this.ExplorerBar.SelectedGroup;}
        }
        #endregion Group
        #region VerifyEnabledState
        /// <summary>
        /// A disabled group or an empty item list forces the button off. Otherwise the group's
        /// per-direction state decides.
        /// </summary>
        internal void VerifyEnabledState()
        {
            if ( !this.Group.EnabledResolved )
            {
                this.Enabled = false;
                return;
            }

            if ( this.Group.Items.Count == 0 )
            {
                this.Enabled = false;
                return;
            }

            bool isUp = this.ScrollButtonType == ScrollButton.Up;

            if ( isUp )
                this.Enabled = this.Group.UpItemScrollButtonEnabledState;
            else
                this.Enabled = this.Group.DownItemScrollButtonEnabledState;
            
        }
        #endregion VerifyEnabledState
		#region AccessibilityInstance

		/// <summary>
		/// Returns the <see cref="AccessibleObject"/> for this element.
		/// </summary>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new ListBarScrollButtonUIElementAccessibleObject(this).AccessibleObject;
		}

			
			/// <summary>
			/// Returns the <see cref="AccessibleObject"/> for the element (Read-only)
			/// </summary>
			public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// Created lazily once and cached for the life of this element.
				if (this.accessibleObject == null)
				{
					this.accessibleObject = this.CreateAccessibilityInstance();
				}

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Gets a value indicating if the element provides automation support.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

			private class ListBarScrollButtonUIElementAccessibleObject : UIElementAccessibleObject
			{
				private ListbarScrollButtonUIElement element;

				/// <summary>
				/// Reported as a spin button, with a localized name that depends on the direction.
				/// </summary>
				internal ListBarScrollButtonUIElementAccessibleObject( ListbarScrollButtonUIElement element ) : base( element, AccessibleRole.SpinButton )
				{
					this.element = element;
				}

				public override string Name
				{
					get
					{
						if( element.ScrollButtonType == ScrollButton.Up )
							return SR.GetString( "AccessibleName_ListBarScrollButton_ScrollUp" );
						else
							return SR.GetString( "AccessibleName_ListBarScrollButton_ScrollDown" );
					}
				}
			}
		#endregion //AccessibilityInstance
	}
}
