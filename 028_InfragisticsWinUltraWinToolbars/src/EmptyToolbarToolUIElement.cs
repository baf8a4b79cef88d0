namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives


	using Infragistics.Win;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTabs;
    using Infragistics.Win.Layout;
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;

    #endregion	// Using directives

    /// <summary>
    /// A specialized <see cref="UIElement"/> used to display a tool in a toolbar.
    /// </summary>
	public class EmptyToolbarToolUIElement : UIElement, IProvideToolCustomizeInfo
	{
        #region Private Variables

        private UltraToolbarBase owningToolbar;

        #endregion // Private Variables

        #region Constructor

        internal EmptyToolbarToolUIElement(UIElement parent, UltraToolbarBase owningToolbar) : base( parent )
        {
            this.owningToolbar = owningToolbar;
        }

        #endregion // Constructor

        #region Properties

        #region Public

        #region ToolbarsManager

        /// <summary>
        /// Returns the Toolbars Manager that the UIElement resides in
        /// </summary>
        /// <remarks>The UIElement includes this property so that the UIElement descendants do not need to cast the root UIElement to get access to this property</remarks>
        public UltraToolbarsManager ToolbarsManager
        {
            get 
            {
                // The manager is looked up through the ancestor toolbar element each time rather
                // than stored, and it is null when the element has no such ancestor.
                ToolbarUIElement toolbarElement = this.GetAncestor(typeof(ToolbarUIElement)) as ToolbarUIElement;
                return null != toolbarElement ? toolbarElement.ToolbarsManager : null;
            }
        }

        #endregion //ToolbarsManager

        #endregion //Public

        #region Private/Internal

        internal UltraToolbarBase Toolbar
        {
            get
            {
                ToolbarUIElement toolbarElement = this.GetAncestor(typeof(ToolbarUIElement)) as ToolbarUIElement;
                return null != toolbarElement ? toolbarElement.ToolbarInternal : null;
            }
        }

        #endregion //Private

        #endregion //Properties

        #region Methods

        #region Protected
        #region DrawForeground

        /// <summary>
        /// Renders the foreground of this element.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams" /> used when drawing certain elements.</param>
        /// <remarks>
        /// <p class="body">
        /// The base <see cref="UIElement"/> class does not draw any foreground.  Foreground drawing occurs
        /// after the scroll region is pushed onto the graphics context and so occurs 
        /// after child elements are drawn.
        /// </p>
        /// </remarks>
        /// <seealso cref="UIElementDrawParams"/>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground(ref drawParams);

            // Draw the insertion indicator if necessary.
            //
            if (this.ToolbarsManager.ShouldDisplayInsertionPoint(null, this))
                UltraToolbarsManager.DrawToolDragInsertionPoint(false == owningToolbar.IsVertical,
                                                                this.ToolbarsManager.DrawInsertionPointAtFarEnd,
                                                                this, ref drawParams);
        }
        #endregion //DrawForeground
		#region InitAppearance
		/// <summary>
		///  Provides the <see cref="UIElement"/> with a way to initialize an <see cref="AppearanceData"/> before it is used to calculate the optimal size.
		/// </summary>
		/// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData"/> to be initialized</param>
		/// <param name="requestedProps"><see cref="Infragistics.Win.AppearancePropFlags"/> specifying which properties needs to be resolved</param>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="Infragistics.Win.AppearancePropFlags"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The element needs a transparent backcolor since the toolbar
			// no longer provides one for it.
			//
			appearance.BackColor = Color.Transparent;
			// Clearing the flag before the base call stops base resolution from replacing the
			// transparent back color.
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance
		#endregion //Protected

		#region Internal

		#region InitializeElement

		internal void InitializeElement(UltraToolbarBase owningToolbar)
		{
			this.owningToolbar = owningToolbar;
		}

		#endregion //InitializeElement

		#endregion //Internal

		#endregion //Methods

		#region IProvideToolCustomizeInfo Members

		bool IProvideToolCustomizeInfo.OwnerIsMenu
		{
			get { return false; }
		}

		bool IProvideToolCustomizeInfo.OwnerIsToolbar
		{
			get { return true; }
		}	

		PopupMenuTool IProvideToolCustomizeInfo.OwningMenu
		{
			get { return null; }
		}

		UltraToolbar IProvideToolCustomizeInfo.OwningToolbar
		{
			get { return this.Toolbar as UltraToolbar; }
		}

		Infragistics.Win.UIElement IProvideToolCustomizeInfo.UIElement
		{
			get { return this; }
		}

		object IProvideToolCustomizeInfo.Owner
		{
			get 
			{ 
				// The owner comes from the ancestor toolbar element, not from the toolbar stored
				// in owningToolbar.
				return this.Toolbar; 
			}
		}
		#endregion //IProvideToolCustomizeInfo Members		        
    }
}
