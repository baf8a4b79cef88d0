namespace Infragistics.Win.Misc
{
    using System;
    using Infragistics.Win.Layout;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using System.Drawing;
    using System.ComponentModel;

	/// <summary>
	/// Positions controls in according to their grid bag constraints (<see cref="GridBagConstraint"/>). This layout manager is useful for placing controls in a grid that can adjust to different sizing and positioning requirements, without requiring the use of complex arrangements of other container objects.
	/// </summary>
	[ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraGridBagLayoutManager.png"), UltraLicense("UltraGridBagLayoutManager")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
	// These property would serialize into the 'GridBagConstraint' property
	// of the control.
	//
	[ProvideProperty( "GridBagConstraint", typeof ( System.Windows.Forms.Control ) )]	
    [LocalizedDescription("LD_UltraGridBagLayoutManager")] 
	public class UltraGridBagLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent
	{
        private UltraLicense license;

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraGridBagLayoutManager"/> class.
        /// </summary>
        public UltraGridBagLayoutManager( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraGridBagLayoutManager"/> class.
		/// </summary>
		public UltraGridBagLayoutManager( IContainer container ) : base (container)
		{
			try
			{
				license = LicenseManager.Validate( typeof(UltraGridBagLayoutManager), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}
		}
		
        #region Private/Internal Properties

        #region GridBagLayoutManager

        /// <summary>
        /// Null if LayoutManager is not a GridBagLayoutManager; the Expand properties use it
        /// unchecked, so CreateLayoutManager must keep returning one.
        /// </summary>
        internal GridBagLayoutManager GridBagLayoutManager
        {
            get
            {
                return LayoutManager as GridBagLayoutManager;
            }
        }

        #endregion // GridBagLayoutManager

        #endregion // Private/Internal Properties

        #region Public Methods

        #region Public Properties

        #region ExpandToFitWidth

        /// <summary>
		/// Indicates whether the grid bag will expand to fit the containers client bounds.
		/// </summary>
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitWidth")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(false)]
        public bool ExpandToFitWidth
        {
            get
            {
                return this.GridBagLayoutManager.ExpandToFitWidth;
            }
            set
            {
                this.GridBagLayoutManager.ExpandToFitWidth = value;

				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.ExpandToFitWidth );                              
			}
        }

        #endregion // ExpandToFitWidth

        #region ExpandToFitHeight
 
		/// <summary>
		/// Indicates whether the grid bag will expand to fit the containers client bounds.
		/// </summary>
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitHeight")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(false)]
        public bool ExpandToFitHeight
        {
            get
            {
                return this.GridBagLayoutManager.ExpandToFitHeight;
            }
            set
            {
                this.GridBagLayoutManager.ExpandToFitHeight = value;

				this.PerformLayout( true );

                this.NotifyPropChange( ControlLayoutManagerPropertyIds.ExpandToFitHeight );                              
			}
        }

        #endregion // ExpandToFitHeight

        #region GridBagConstraint

        /// <summary>
        /// Unhooks the change handler from the item's current constraint so a replaced or removed
        /// constraint no longer triggers layouts on this manager.
        /// </summary>
        private void RemoveCachedConstraint( ControlLayoutItem layoutItem )
        {
            if ( null != layoutItem && null != layoutItem.Constraint )
            {
                GridBagConstraint constraint = layoutItem.Constraint as GridBagConstraint;
                if ( null != constraint )
                    constraint.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }
        }

        /// <summary>
        /// The old constraint is unhooked before the new one is assigned; reversing the order would
        /// leave the old constraint subscribed and would not release it.
        /// </summary>
        private void CacheConstraint( ControlLayoutItem cli, GridBagConstraint constraint )
        {
            this.RemoveCachedConstraint( cli );

            cli.Constraint = constraint;

            // A null constraint is stored as given, clearing the item's constraint, and nothing is
            // subscribed.
            if ( null != constraint )
                constraint.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

		/// <summary>
		/// Returns the <see cref="GridBagConstraint"/> used to layout the control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <returns>returns an instance of <see cref="GridBagConstraint"/> if its been assigned.</returns>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_GridBagConstraint")]
		public GridBagConstraint GetGridBagConstraint( Control control )
		{
            // Passing false does not create an item, so a control that was never added yields null
            // rather than a new entry.
            ControlLayoutItem cli = this.GetControlLayoutItem( control, false );

            if ( null != cli )
                return cli.Constraint as GridBagConstraint;

			return null;
		}

		/// <summary>
        /// Sets the <see cref="GridBagConstraint"/> to use to layout the control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="constraint">An instance of <see cref="GridBagConstraint"/> which is used to layout the control within the container or null to remove the control from the container.</param>
        [LocalizedCategory("LC_Layout")]
		public void SetGridBagConstraint( Control control, GridBagConstraint constraint )
		{
            // Passing true creates the layout item if needed, so setting a constraint registers
            // the control.
            ControlLayoutItem cli = this.GetControlLayoutItem( control, true );
            
            this.CacheConstraint( cli, constraint );

            // The constraint is always cached on the item, but the layout manager is only updated
            // when the item is already one of its layout items.
            if ( this.LayoutManager.LayoutItems.Contains( cli ) )
            {
                // Skipped during initialization so deserialized preferred sizes are not
                // overwritten by control sizes that may not be final yet.
                if ( !this.IsInitializing )
                {
                    // If the control is set to fill the rectangle, then make the preferred size be 
                    // the control's size. Only do this if the preferred size hasn't been explicitly set.
                    //
                    if ( null != cli && null != constraint
                        && FillType.None != constraint.Fill
                        && !cli.ShouldSerializePreferredSize( ) )
                    {
                        // Captures the control's current size, so a filling control keeps its
                        // designed size as its preferred size instead of none.
                        cli.PreferredSize = control.Size;
                    }
                }

                // Re-reads cli.Constraint, which CacheConstraint has just set, so the layout
                // manager gets the same object that is subscribed.
                this.LayoutManager.LayoutItems.SetConstraint( cli, cli.Constraint );
            }
        }

        /// <summary>
		/// Used by the right-click context menu to determine whether to serialize the property.
		/// </summary>
		/// <param name="control">The <see cref="Control"/> referenced by the serialization process.</param>
		/// <returns>Returns a boolean value indicating whether to serialize the constraints...</returns>
		/// <seealso cref="SetGridBagConstraint" />
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeGridBagConstraint( Control control )
		{
			GridBagConstraint constraint = this.GetGridBagConstraint( control );

			// Nothing is serialized for a control without a constraint.
			return null != constraint && constraint.ShouldSerialize( ); 
		}

		/// <summary>
		/// Used by the right-click context menu to reset the property ...
		/// </summary>
		/// <param name="control">The <see cref="Control"/> referenced by the serialization process.</param>
		/// <seealso cref="SetGridBagConstraint" />
		public void ResetGridBagConstraint( Control control )
		{
			GridBagConstraint constraint = this.GetGridBagConstraint( control );

			// Resets the existing constraint in place rather than replacing it, so the
			// subscription stays attached and the change flows through OnSubObjectPropChanged.
			if ( null != constraint )
				constraint.Reset( );            
		}

		#endregion // GridBagConstraint
        
		#endregion // Public Properties

		#endregion // Public Methods

        #region Base Class Overrides

        #region CreateLayoutManager
		
        protected override Infragistics.Win.Layout.LayoutManagerBase CreateLayoutManager()
        {
            return new GridBagLayoutManager();
        }

        #endregion // CreateLayoutManager

        #region InitializeConstraint

        protected override void InitializeConstraint(ControlLayoutItem cli)
        {
            // An existing grid bag constraint is kept, so initialization never discards
            // deserialized settings.
            if (cli.Constraint is GridBagConstraint)
                return;

            this.CacheConstraint(cli, new GridBagConstraint());
        }

        #endregion // InitializeConstraint

        #region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
        {
            // Changes from anything other than a constraint go to the base class; constraint
            // changes are handled here only, never in the base.
            if ( !( propChangeInfo.Source is GridBagConstraint ) )
            {
                base.OnSubObjectPropChanged( propChangeInfo );
                return;
            }

            // During initialization constraint changes cause neither resizing nor layout; the
            // pending layout is left to whatever runs after initialization ends.
            if ( !this.IsInitializing && propChangeInfo.PropId is Infragistics.Win.Layout.LayoutPropertyIds )
            {
                Infragistics.Win.Layout.LayoutPropertyIds propId = (Infragistics.Win.Layout.LayoutPropertyIds)propChangeInfo.PropId;
                GridBagConstraint constraint = propChangeInfo.Source as GridBagConstraint;

                // When a constraint starts filling its cell, use the control's size as the
                // preferred size unless it has been explicitly set.
                //
                if ( Infragistics.Win.Layout.LayoutPropertyIds.Fill == propId && null != constraint )
                {
                    // The changed constraint is matched by reference, so every item sharing this
                    // constraint instance gets its preferred size updated.
                    foreach ( ILayoutItem item in this.LayoutManager.LayoutItems )
                    {
                        ControlLayoutItem cli = item as ControlLayoutItem;
                        // Items with an explicitly set preferred size keep it.
                        if ( null != cli && cli.Constraint == constraint && !cli.ShouldSerializePreferredSize( ) )
                            cli.PreferredSize = cli.Control.Size;
                    }
                }

                this.PerformLayout( true, true );
            }
        }

        #endregion // OnSubObjectPropChanged

        #region OnControlLayoutItemRemoved
		
        protected override void OnControlLayoutItemRemoved(ControlLayoutItem layoutItem)
        {
            // The handler is detached before the base removal so the removed item's constraint
            // stops triggering layouts.
            this.RemoveCachedConstraint(layoutItem);
            
            base.OnControlLayoutItemRemoved(layoutItem);
        }

        #endregion // OnControlLayoutItemRemoved
        
        #endregion // Base Class Overrides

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
				return null;
			}
		}
        #endregion // AboutBox

        #region IUltraLicensedComponent Members

        UltraLicense IUltraLicensedComponent.License
        {
            get{return license;}
        }

        #endregion
    }
}
