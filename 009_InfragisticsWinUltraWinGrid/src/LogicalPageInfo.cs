using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A snapshot of one logical print page: the first row on it, a private copy of the page layout
	/// settings, and a scroll offset. Taking a copy means later edits to the shared settings do not
	/// change pages already recorded.
	/// </summary>
	internal class LogicalPageInfo
	{
		private UltraGridRow firstRow;
		private LogicalPageLayoutInfo logicalPageLayoutInfo;
		private int scrollOffset;

		internal LogicalPageInfo( UltraGridRow firstRow, LogicalPageLayoutInfo logicalPageLayoutInfo, int scrollOffset )
		{
			this.firstRow = firstRow;
			// Copy is called here, so a null logicalPageLayoutInfo throws NullReferenceException.
			this.logicalPageLayoutInfo = logicalPageLayoutInfo.Copy();
			this.scrollOffset = scrollOffset;
		}

		internal UltraGridRow FirstRow
		{
			get{ return this.firstRow; }
		}

		internal LogicalPageLayoutInfo LogicalPageLayoutInfo
		{
			get{ return this.logicalPageLayoutInfo; }
		}

		internal int UnusedDataHeight
		{
			get; 
			set;
		}

		internal int ScrollOffset
		{
			get{ return this.scrollOffset; }
		}
	}

    /// <summary>
    /// Exposes information about how and UltraGrid will be laid out on a logical page when printed.
    /// </summary>
	public class LogicalPageLayoutInfo
	{
		#region Private Members

		private Infragistics.Win.UIElementBorderStyle pageHeaderBorderStyle;
		private Infragistics.Win.UIElementBorderStyle pageFooterBorderStyle;
		private string	pageFooter;
		private string	pageHeader;
		private Infragistics.Win.Appearance pageFooterAppearance;
		private Infragistics.Win.Appearance pageHeaderAppearance;
		private UltraGrid grid;
		private int fitWidthToPages;
		private bool inInitializePrintPageEvent;
		private bool hasAppearanceChanged;
		private ClippingOverride clippingOverride;

		private int pageFooterHeight = -1;
		private int pageHeaderHeight = -1;

		private ColumnClipMode columnClipMode;
		private ClipRowBehavior clipRowBehavior;

		#endregion Private Members

		#region Constructor

		internal LogicalPageLayoutInfo( UltraGrid grid )
		{
			this.grid = grid;
		}

		#endregion Constructor

		#region Copy

		/// <summary>
		/// Border styles go through their getters, so a Default value is copied as None.
		/// Appearances are cloned only when they have render properties set; otherwise the copy
		/// leaves them null and creates them lazily. Neither inInitializePrintPageEvent nor
		/// hasAppearanceChanged is copied, so both start false in the copy.
		/// </summary>
		internal LogicalPageLayoutInfo Copy()
		{
			LogicalPageLayoutInfo c = new LogicalPageLayoutInfo ( this.grid );

			c.pageHeaderBorderStyle = this.PageHeaderBorderStyle;
			c.pageFooterBorderStyle = this.PageFooterBorderStyle;
			c.pageFooter			= this.PageFooter;
			c.pageHeader			= this.PageHeader;

			// The getter is safe to use here because the HasPageFooterAppearanceBeenModified check
			// already proved the field is non-null.
			if( this.HasPageFooterAppearanceBeenModified )
				c.pageFooterAppearance = (Infragistics.Win.Appearance)this.PageFooterAppearance.Clone();

			if( this.HasPageHeaderAppearanceBeenModified )
				c.pageHeaderAppearance = (Infragistics.Win.Appearance)this.PageHeaderAppearance.Clone();

			c.pageFooterHeight		= this.PageFooterHeight;
			c.pageHeaderHeight		= this.PageHeaderHeight;

			c.fitWidthToPages = this.fitWidthToPages;

			c.clippingOverride = this.clippingOverride;

			c.columnClipMode = this.columnClipMode;

			c.clipRowBehavior = this.clipRowBehavior;
			
			return c;
		}

		#endregion Copy

		#region Public Properties

		/// <summary>
		/// Returns or sets a value that indicates when the UltraGrid clips columns when printing.
		/// </summary>
		/// <value>A value from the <see cref="ColumnClipMode"/> enumeration.</value>
		/// <remarks>
		/// <p class="body">ColumnClipMode specifies how the UltraGrid clips columns that are located at the right of 
		/// a page when printing. Because a column is not broken horizontally at the page boundaries when printing, 
		/// columns located near the right side might not fit on the page. The ColumnClipMode property specifies how
		/// those columns are handled.</p>
		/// <p class="note"><b>Note</b></p> This setting does not apply to row footers, so row footers are always
		/// clipped when they are located on the right of the last printed column.
		/// </remarks>
		public ColumnClipMode ColumnClipMode
		{
			get
			{ 
				return this.columnClipMode;
			}

			set
			{
				if ( this.columnClipMode != value )
				{
					if( !Enum.IsDefined( typeof( ColumnClipMode ), value ) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException( "ColumnClipMode",(int) value, typeof(ColumnClipMode));
					}

					this.columnClipMode = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets a property that can be used to control how rows are clipped when they are printed.
		/// </summary>
		/// <value>A value from the <see cref="Infragistics.Win.UltraWinGrid.ClipRowBehavior"/> enumeration. Optional.</value>
		/// <remarks>
		/// <p class="body">The ClipRowBehavior specifies how the UltraGrid clips rows that are located near the bottom of a 
		/// page when printing. Because a row is not broken onto multiple pages when printing, rows printed near 
		/// the bottom of the page may not fit entirely on a page. The ClipRowBehavior property
		/// specifies how those rows are handled.
        /// <para class="note"><b>Note:</b> the ClipRowBehavior does not control row footers, the grid will always clip those.</para></p>
		/// </remarks>
		public ClipRowBehavior ClipRowBehavior
		{
			get
			{ 
				return this.clipRowBehavior;
			}

			set
			{
				if ( this.clipRowBehavior != value )
				{
					GridUtils.ValidateEnum( typeof( ClipRowBehavior ), value );

					this.clipRowBehavior = value;
				}
			}
		}

		/// <summary>
		/// While this is true, FitWidthToPages and ClippingOverride throw when set. Nothing else in
		/// this class checks it.
		/// </summary>
		internal bool InInitializePrintPageEvent
		{
			set
			{
				if ( value != this.inInitializePrintPageEvent )
				{
					this.inInitializePrintPageEvent = value;
				}
			}
		}

		/// <summary>
		/// Set only by changes raised from the lazily created appearances. An appearance assigned
		/// through a setter is not subscribed, so its changes do not set this flag.
		/// </summary>
		internal bool HasAppearanceChanged
		{
			get
			{
				return this.hasAppearanceChanged;
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the UltraGrid will try and fit its width 
		/// into a specified number of pages.
		/// </summary>
		/// <value>An int value indicating the number of pages in width to fit the grid into.</value>
		/// <remarks>
		/// <p class="body">This property determines if the grid will try and scale itself horizontally so that
		/// it takes up a certain number of pages. This way you can specify that the grid use 
		/// no more than 1 page in width and it will try and scale itself down to fit on a single
		/// page.</p>
		/// <p class="note"><b>Note</b></p> Setting this property to a value greater than zero will result in the
		/// grid being scaled to attempt to fit. Setting it to zero will turn this behavior off.
		/// </remarks>
		public int FitWidthToPages
		{
			get
			{
				return this.fitWidthToPages;
			}

			set
			{
				// The guard applies even when the value is unchanged. No range is enforced, so
				// negative values are stored as given.
				if( this.inInitializePrintPageEvent )
				{
                    throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_190"));
				}

				if ( this.fitWidthToPages != value )
				{
					this.fitWidthToPages = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets a value that determines if row and cell clipping is overridden when the grid is printed.
		/// </summary>
		/// <value>
		/// <see cref="Infragistics.Win.UltraWinGrid.ClippingOverride"/>
		/// </value>
		/// <remarks>
		/// <p class="body">The ClippingOverride property specifies how rows and cells should be split up across two 
		/// pages when printing. Normally, a column or a row is never broken horizontally, vertically, or onto 
		/// multiple pages. However, if ClippingOverride is set to false, then row and cells will be broken up.</p>
		/// <p class="body">Shortcuts are provided to allow you to specify whether clipping is handled on a per-grid
		/// basis, or always on, or always off.</p>
		/// </remarks>
		public ClippingOverride ClippingOverride
		{
			get
			{
				return this.clippingOverride;
			}

			set
			{
				if( this.inInitializePrintPageEvent )
				{
                    throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_191"));
				}

				// Unlike the other setters, validation and assignment run even when the value is
				// unchanged.
				if( !Enum.IsDefined( typeof(ClippingOverride), value ) )
				{
                    throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_192"));
				}
				
				this.clippingOverride = value;
			}
		}

		/// <summary>
		/// Returns or sets a UIElementBorderStyle value that specifies the border style for the page header.
		/// </summary>
		/// <value>
		/// PageHeaderBorderStyle returns/sets a <see cref="Infragistics.Win.UIElementBorderStyle"/> value.
		/// </value>
		/// <remarks>
		/// <p class="body">Setting this property overrides <b>UltraGridPrintDocument.Grid.DisplayLayout.Override.PageHeaderBorderStyle</b>.</p>
		/// </remarks>
		public Infragistics.Win.UIElementBorderStyle PageHeaderBorderStyle
		{
			get 
			{
				// Default is stored but reported as None, so a reader never sees Default.
				if( this.pageHeaderBorderStyle == UIElementBorderStyle.Default )
				{
					return UIElementBorderStyle.None;
				}
				return pageHeaderBorderStyle;
			}

			set
			{
				if ( value != this.pageHeaderBorderStyle )
				{
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					{
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_163"));
					}
					this.pageHeaderBorderStyle = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets a UIElementBorderStyle value that specifies the border style for the page footer.
		/// </summary>
		/// <value>
		/// PageFooterBorderStyle returns/sets a <see cref="Infragistics.Win.UIElementBorderStyle"/>.
		/// </value>
		/// <remarks>
		/// <p class="body">Setting this property overrides <b>UltraGridPrintDocument.Grid.DisplayLayout.Override.PageFooterBorderStyle</b>.</p>
		/// </remarks>
		public Infragistics.Win.UIElementBorderStyle PageFooterBorderStyle
		{
			get 
			{ 
				if( this.pageFooterBorderStyle == UIElementBorderStyle.Default )
				{
					return UIElementBorderStyle.None;
				}

				return this.pageFooterBorderStyle;
			}
			
			set
			{
				if ( value != this.pageFooterBorderStyle )
				{
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					{
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_163"));
					}
					this.pageFooterBorderStyle = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets a text string to be placed in the page footer.
		/// </summary>
		/// <value>Gets/Sets the page footer string.</value>
		/// <remarks>
		/// <p class="body">Setting this property overrides <b>UltraGridPrintDocument.Grid.DisplayLayout.Override.PageFooter</b>.</p>
		/// </remarks>
		public string PageFooter
		{
			get 
			{ 
				return this.pageFooter;
			}
			
			set
			{
				if ( this.pageFooter != value )
				{
					this.pageFooter = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets a text string to be placed in the page header.
		/// </summary>
		/// <value>Gets/Sets the page header string.</value>
		/// <remarks>
		/// <p class="body">Setting this property overrides <b>UltraGridPrintDocument.Grid.DisplayLayout.Override.PageHeader</b>.</p>
		/// </remarks>
		public string PageHeader
		{
			get 
			{
				return this.pageHeader;
			}

			set
			{
				if ( this.pageHeader != value )
				{
					this.pageHeader = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the height of the page footer.
		/// </summary>
		/// <value>Gets/Sets the page footer's height.</value>
		/// <remarks>
		/// <p class="body">Setting this property overrides <b>UltraGridPrintDocument.Grid.DisplayLayout.Override.PageFooterHeight</b>.</p>
		/// </remarks>
		public int PageFooterHeight
		{
			get 
			{
				return this.pageFooterHeight;
			}

			set
			{
				if ( this.pageFooterHeight != value )
				{
					this.pageFooterHeight = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the height of the page header.
		/// The default value for this property is -1
		/// </summary>
		/// <value>Gets/Sets the page header's height.</value>
		/// <remarks>
		/// <p class="body">Setting this property overrides <b>UltraGridPrintDocument.Grid.DisplayLayout.Override.PageHeaderHeight</b>.</p>
		/// </remarks>
		public int PageHeaderHeight
		{
			get 
			{
				return this.pageHeaderHeight;
			}

			set
			{
				if ( this.pageHeaderHeight != value )
				{
					this.pageHeaderHeight = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the appearance for the page footer.
		/// </summary>
		/// <value>Gets/Sets the page footer's appearance.</value>
		/// <remarks>
		/// <p class="body">Set this property to change the appearance (back color, background gradient, ...) of the page footer.</p>
		/// <p class="body">Note that the text of the page footer is set using the <b>PageFooter</b> property. </p>
		/// </remarks>
		public Infragistics.Win.Appearance PageFooterAppearance
		{
			// The getter never returns null. On first read it creates an empty appearance and
			// subscribes it, which is why callers that must not allocate use
			// HasPageFooterAppearanceBeenModified instead.
			get 
			{
				if ( null == this.pageFooterAppearance )
				{
					this.pageFooterAppearance = new Infragistics.Win.Appearance();
					this.pageFooterAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.ObjectPropChange );
				}

				return this.pageFooterAppearance;
			}
			
			// The assigned appearance is not subscribed to ObjectPropChange, and the old one is
			// not unsubscribed.
			set { if ( this.pageFooterAppearance != value )
				this.pageFooterAppearance = value; }
		}

		/// <summary>
		/// True only when an appearance exists and has at least one render property set. A lazily
		/// created but untouched appearance counts as unmodified.
		/// </summary>
		internal bool HasPageFooterAppearanceBeenModified
		{
			get
			{
				return 
					null != this.pageFooterAppearance &&
					this.pageFooterAppearance.HavePropertiesBeenSet( AppearancePropFlags.AllRender );
			}
		}

		/// <summary>
		/// Returns or sets the appearance for the page header.
		/// </summary>
		/// <value>Gets/Sets the page header's appearance.</value>
		/// <remarks>
		/// <p class="body">Set this property to change the appearance (back color, background gradient, ...) of the page header.</p>
		/// <p class="body">Note that the text of the page header is set using the <b>PageHeader</b> property. </p>
		/// </remarks>
		public Infragistics.Win.Appearance PageHeaderAppearance
		{
			get 
			{
				if ( null == this.pageHeaderAppearance )
				{
					this.pageHeaderAppearance = new Infragistics.Win.Appearance();
					this.PageHeaderAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.ObjectPropChange );
				}

				return pageHeaderAppearance; 
			}

			set 
			{ 
				if ( this.pageHeaderAppearance != value )
					this.pageHeaderAppearance = value; 
			}
		}

		internal bool HasPageHeaderAppearanceBeenModified
		{
			get
			{
				return 
					null != this.pageHeaderAppearance &&
					this.pageHeaderAppearance.HavePropertiesBeenSet( AppearancePropFlags.AllRender );
			}
		}

		#region Reset
		/// <summary>
		/// Restores the defaults: -1 heights, 0 pages for width fitting (off), Auto clipping, and
		/// Default clip modes. It also drops both appearances, so they are recreated on the next
		/// read.
		/// </summary>
		internal void Reset()
		{
			this.pageHeaderBorderStyle = UIElementBorderStyle.Default;
			this.pageFooterBorderStyle = UIElementBorderStyle.Default;
			this.pageFooter			   = null;
			this.pageHeader			   = null;
			this.pageFooterAppearance  = null;
			this.pageHeaderAppearance  = null;
			this.pageFooterHeight	   = -1;
			this.pageHeaderHeight	   = -1;
			this.fitWidthToPages	   = 0;
			this.inInitializePrintPageEvent = false;
			this.hasAppearanceChanged  = false;

			this.clippingOverride = Infragistics.Win.UltraWinGrid.ClippingOverride.Auto;
			this.columnClipMode = Infragistics.Win.UltraWinGrid.ColumnClipMode.Default;
			this.clipRowBehavior = Infragistics.Win.UltraWinGrid.ClipRowBehavior.Default;
		}
		#endregion Reset

		#endregion Public Properties

		#region Private Methods

		private void ObjectPropChange(Infragistics.Shared.PropChangeInfo propChange)
		{
			this.hasAppearanceChanged = true;
		}

		#endregion Private Methods
	}
}
