namespace Infragistics.Win.Misc
{
    using System;
    using System.ComponentModel;
    using Infragistics.Shared;
    using System.Security.Permissions;
    using System.Runtime.CompilerServices;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;
    using Infragistics.Win.Layout;

	/// <summary>
	/// Positions controls in a vertical or horizontal flow, sometimes called 'stacked layout'. This layout manager is useful for placing controls in a row or column with specified spacing.
	/// </summary>
    [ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraFlowLayoutManager.png"), UltraLicense("UltraFlowLayoutManager")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [LocalizedDescription("LD_UltraFlowLayoutManager")]
    public class UltraFlowLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent
    {
        #region Private Variables

        private const int HorizontalGapDefault = 5;
        private const int VerticalGapDefault = 5;
        /// <summary>
        /// The alignment default is taken from the underlying flow layout manager so the designer's
        /// DefaultValue matches what that manager starts with.
        /// </summary>
        private const FlowLayoutAlignment AlignmentDefault = FlowLayoutManager.AlignmentDefault;
        private const bool WrapItemsDefault = true;

        private UltraLicense license;

        #endregion // Private Variables

        #region Constructor

        /// <summary>
		/// Initializes a new instance of the <see cref="UltraFlowLayoutManager"/> class.
		/// </summary>
		public UltraFlowLayoutManager()
            : this( null )
		{			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraFlowLayoutManager"/> class.
		/// </summary>
		public UltraFlowLayoutManager( System.ComponentModel.IContainer container )
			: base ( container )
		{
			// Validation can throw FileNotFoundException; it is swallowed so the component still
			// constructs, leaving license null.
			try
			{
				// The "as" cast leaves license null when the validated license is not an
				// UltraLicense.
				license = LicenseManager.Validate( typeof(UltraFlowLayoutManager), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}
		}

        #endregion // Constructor

        #region Private/Internal Properties

        #region FlowLayoutManager

        /// <summary>
        /// Returns null if the base LayoutManager is not a FlowLayoutManager; every property below
        /// dereferences it without a check, so CreateLayoutManager must keep returning a
        /// FlowLayoutManager.
        /// </summary>
        private FlowLayoutManager FlowLayoutManager
        {
            get
            {
                return LayoutManager as FlowLayoutManager;
            }
        }

        #endregion // FlowLayoutManager

        #endregion // Private/Internal Properties

        #region Public Properties

        #region Public Propertie

        #region Orientation

        /// <summary>
		/// Gets or sets a value which determines the orientation of the flow.
		/// </summary>
		[LocalizedDescription("LD_UltraFlowLayoutManager_P_Orientation")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( System.Windows.Forms.Orientation.Horizontal )]
        public System.Windows.Forms.Orientation Orientation
        {
            get
            {
                // Orientation has no field of its own; it is derived from the Vertical flag, so
                // any value other than Vertical reads back as Horizontal.
                if ( this.FlowLayoutManager.Vertical )
                    return System.Windows.Forms.Orientation.Vertical;

                return System.Windows.Forms.Orientation.Horizontal;
            }
            set
            {
                // Use FlowLayoutManager's Vertical property to store the orientation.
                //
                if ( value == System.Windows.Forms.Orientation.Vertical )
                    this.FlowLayoutManager.Vertical = true;
                else
                    this.FlowLayoutManager.Vertical = false;

                // Layout runs before the change notification so listeners see controls already
                // repositioned for the new orientation.
                this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.Orientation );                              
            }
        }

        #endregion // Orientation

        #region HorizontalGap

        /// <summary>
		/// Gets or sets the horizontal spacing between two control cells in the container. The default is 5 pixels.
		/// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_HorizontalGap")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( HorizontalGapDefault )]
        public int HorizontalGap
        {
            get
            {
                return this.FlowLayoutManager.HorizontalGap;
            }
            set
            {
                // The gap is passed through unchecked; no range is enforced here, so zero or
                // negative values reach the flow layout as given.
                this.FlowLayoutManager.HorizontalGap = value;

				// Each setter re-lays out immediately, so setting several properties in a row
				// costs one layout per property.
				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.HorizontalGap );                              
			}
        }

        #endregion // HorizontalGap

        #region VerticalGap
            
        /// <summary>
		/// Gets or sets the vertical spacing between two control cells in the container. The default is 5 pixels.
		/// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_VerticalGap")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( VerticalGapDefault )]
        public int VerticalGap
        {
            get
            {
                return this.FlowLayoutManager.VerticalGap;
            }
            set
            {
                this.FlowLayoutManager.VerticalGap = value;

				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.VerticalGap );                              
			}
        }

        #endregion // VerticalGap

        #region Alignment

        /// <summary>
		/// Gets or sets a value which determines the alignment of all the cells in the panel.
		/// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_Alignment")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( AlignmentDefault )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Obsolete("This property has been deprecated. Use the 'VerticalAlignment' and 'HorizontalAlignment' properties.")]
        public FlowLayoutAlignment Alignment
		{
			get
			{
				return this.FlowLayoutManager.Alignment;
			}
			set
			{
				// Kept only for older serialized forms; it is hidden from the designer and not
				// serialized, and writes straight through to the same manager as the newer
				// alignment properties.
				this.FlowLayoutManager.Alignment = value;
				
				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.Alignment );                              
            }
		}

		#endregion // Alignment

        #region WrapItems

		/// <summary>
		/// Gets or sets a value indicating whether assigned control cells can wrap to the next row (for horizontally oriented flow) or column (for vertically oriented flow).
		/// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_WrapItems")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( WrapItemsDefault )]
        public bool WrapItems
        {
            get
            {
                return this.FlowLayoutManager.WrapItems;
            }
            set
            {
                this.FlowLayoutManager.WrapItems = value;

				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.WrapItems );                              
			}
        }

        #endregion // WrapItems
        
        #region HorizontalAlignment

        /// <summary>
		/// Gets or sets a value which determines the horizontal alignment of all the cells in the panel.
		/// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_HorizontalAlignment")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( DefaultableFlowLayoutAlignment.Default )]
        public DefaultableFlowLayoutAlignment HorizontalAlignment
        {
            get
            {
                return this.FlowLayoutManager.HorizontalAlignment;
            }
            set
            {
                this.FlowLayoutManager.HorizontalAlignment = value;
				
				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.HorizontalAlignment );                              
            }
        }

        /// <summary>
        /// Resolved value of the horizontal alignment after taking into account the default alignment and the
        /// Orientation of the flow layout.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public DefaultableFlowLayoutAlignment HorizontalAlignmentResolved
        {
            // Read-only and not serialized because it is computed by the flow layout from
            // HorizontalAlignment and Orientation; only the unresolved value is persisted.
            get { return this.FlowLayoutManager.HorizontalAlignmentResolved; }
        }

        #endregion // HorizontalAlignment

        #region VerticalAlignment

        /// <summary>
		/// Gets or sets a value which determines the vertical alignment of all the cells in the panel.
		/// </summary>
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_VerticalAlignment")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( DefaultableFlowLayoutAlignment.Default )]
        public DefaultableFlowLayoutAlignment VerticalAlignment
        {
            get
            {
                return this.FlowLayoutManager.VerticalAlignment;
            }
            set
            {
                this.FlowLayoutManager.VerticalAlignment = value;
				
				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.VerticalAlignment );                              
            }
        }

        /// <summary>
        /// Resolved value of the vertical alignment after taking into account the default alignment and the
        /// Orientation of the flow layout.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public DefaultableFlowLayoutAlignment VerticalAlignmentResolved
        {
            get { return this.FlowLayoutManager.VerticalAlignmentResolved; }
        }

        #endregion // VerticalAlignment

        #endregion // Public Propertie

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
		/// Calculates the additional size for a flow panel based on a specific maximum extent.
		/// </summary>
		/// <param name="maximumExtent">Specifies the maximum extent.</param>
		/// <returns>Returns the additional size.</returns>
		/// <remarks>
		/// <p class="body">If the maximum extent specified is the max width, then this method returns the height.
		/// Conversely, if the maximum extent specified is the max height, then this method returns the max width.</p>
		/// </remarks>
        public Size CalculatePreferredSize( int maximumExtent )
        {
            // The result depends on orientation: with a horizontal flow maximumExtent acts as the
            // width limit and the returned size carries the resulting height, and the other way
            // round for a vertical flow.
            return ((Infragistics.Win.Layout.FlowLayoutManager)this.LayoutManager).CalculatePreferredSize(
                this, this.ContainerControl, maximumExtent );        
        }

        #endregion // Public Methods

        #region Protected Methods

        #region CreateLayoutManager

        protected override Infragistics.Win.Layout.LayoutManagerBase CreateLayoutManager()
        {
            // This type decides what LayoutManager holds; the FlowLayoutManager property and
            // CalculatePreferredSize both depend on it being a FlowLayoutManager.
            return new Infragistics.Win.Layout.FlowLayoutManager();
        }
        
        #endregion // CreateLayoutManager
        
        #region InitializeConstraint

        /// <summary>
        /// Flow layout needs no per-control constraint, so items are left without one.
        /// </summary>
        protected override void InitializeConstraint( ControlLayoutItem cli )
        {

        }

        #endregion // InitializeConstraint

        #endregion // Protected Methods

        #region Interface Implementations

        #region IUltraLicensedComponent Members

        UltraLicense IUltraLicensedComponent.License
        {
            get
            {
                return license;
            }
        }

        #endregion // IUltraLicensedComponent Members
        
        #endregion // Interface Implementations

        #region AboutBox

        /// <summary>
        /// For internal use.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [ ParenthesizePropertyName( true) ]
		[LocalizedDescription("LD_UltraPopupControlContainer_P_About")]
        [LocalizedCategory("LC_Design")]
		
		[MergableProperty( false )]

		[Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[DesignOnly( true )]
		public object About
		{
			get
			{
				// Design-time placeholder that hosts the about dialog editor; it never holds a
				// value.
				return null;
			}
		}
        #endregion // AboutBox
    }
}
