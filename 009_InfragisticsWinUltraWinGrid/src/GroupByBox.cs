namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// The GroupByBox class defines the box above the rows into which column headers are dragged
	/// to group the rows by them. It shows a button for each group-by column, in the order of
	/// grouping, with a label for each child band that is grouped, or its prompt while nothing is
	/// grouped.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public sealed class GroupByBox : SpecialBoxBase
	{
		#region ButtonDefinition

		/// <summary>
		/// One button of the box: a group-by column, or, with no column, the label of a band.
		/// </summary>
		internal class ButtonDefinition
		{
			internal UltraGridColumn column;
			internal UltraGridBand band;

			internal ButtonDefinition( UltraGridBand band, UltraGridColumn column )
			{
				this.band = band;
				this.column = column;
			}

			/// <summary>
			/// The caption of the column's header, or of the band's header for a band label.
			/// </summary>
			internal string Caption
			{
				get { return null != this.column ? this.column.Header.Caption : this.band.Header.Caption; }
			}
		}

		#endregion ButtonDefinition

		#region Member Variables

		// The space around the caption of a button, and the prompt's inset in the box.
		private const int BUTTON_PADDING_HORZ = 8;
		private const int BUTTON_PADDING_VERT = 4;
		private const int SORT_INDICATOR_WIDTH = 10;
		private const int PROMPT_INSET = 6;

		private GroupByBoxStyle style = GroupByBoxStyle.Full;
		private UIElementBorderStyle buttonConnectorStyle = UIElementBorderStyle.Default;
		private AppearanceHolder bandLabelAppearanceHolder;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <b>GroupByBox</b> instance.
		/// </summary>
		public GroupByBox( UltraGridLayout layout ) : base( layout )
		{
		}

		#endregion Constructor

		#region Defaults

		internal override bool DefaultHidden
		{
			get { return false; }
		}

		internal override string DefaultPrompt
		{
			get { return SR.GetString( "GroupByBoxDefaultPrompt" ); }
		}

		#endregion Defaults

		#region Style

		/// <summary>
		/// Returns or sets how the buttons are laid out.
		/// </summary>
		[LocalizedDescription( "LD_GroupByBox_P_Style" )]
		[LocalizedCategory( "LC_Display" )]
		public GroupByBoxStyle Style
		{
			get { return this.style; }
			set
			{
				if ( this.style != value )
				{
					if ( !Enum.IsDefined( typeof( GroupByBoxStyle ), value ) )
						throw new InvalidEnumArgumentException( "Style", (int)value, typeof( GroupByBoxStyle ) );

					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		#endregion Style

		#region ButtonConnectorStyle

		/// <summary>
		/// Returns or sets the border style of the lines that connect the buttons.
		/// </summary>
		[LocalizedDescription( "LD_GroupByBox_P_ButtonConnectorStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UIElementBorderStyle ButtonConnectorStyle
		{
			get { return this.buttonConnectorStyle; }
			set
			{
				if ( this.buttonConnectorStyle != value )
				{
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "ButtonConnectorStyle", (int)value, typeof( UIElementBorderStyle ) );

					this.buttonConnectorStyle = value;
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		#endregion ButtonConnectorStyle

		#region BandLabelAppearance

		/// <summary>
		/// Returns or sets the appearance of the band labels.
		/// </summary>
		[LocalizedDescription( "LD_GroupByBox_P_BandLabelAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase BandLabelAppearance
		{
			get
			{
				if ( null == this.bandLabelAppearanceHolder )
				{
					this.bandLabelAppearanceHolder = new AppearanceHolder( );
					this.bandLabelAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.bandLabelAppearanceHolder.Collection = this.Layout.Appearances;

				return this.bandLabelAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.bandLabelAppearanceHolder && this.bandLabelAppearanceHolder.HasAppearance
					&& value == this.bandLabelAppearanceHolder.Appearance )
					return;

				// Touching the property makes the holder.
				AppearanceBase temp = this.BandLabelAppearance;

				this.bandLabelAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.BandLabelAppearance );
			}
		}

		/// <summary>
		/// Returns whether a band label appearance has been made.
		/// </summary>
		[Browsable( false )]
		public bool HasBandLabelAppearance
		{
			get { return null != this.bandLabelAppearanceHolder && this.bandLabelAppearanceHolder.HasAppearance; }
		}

		#endregion BandLabelAppearance

		#region Border styles

		internal UIElementBorderStyle ButtonBorderStyleResolved
		{
			get
			{
				UIElementBorderStyle borderStyle = null != this.Layout
					? StyleUtils.GetRoleBorderStyle( this.Layout, StyleUtils.Role.GroupByBoxColumnHeader )
					: UIElementBorderStyle.Default;

				return UIElementBorderStyle.Default != borderStyle ? borderStyle : UIElementBorderStyle.RaisedSoft;
			}
		}

		internal UIElementBorderStyle BandLabelBorderStyleResolved
		{
			get
			{
				UIElementBorderStyle borderStyle = null != this.Layout
					? StyleUtils.GetRoleBorderStyle( this.Layout, StyleUtils.Role.GroupByBoxBandLabel )
					: UIElementBorderStyle.Default;

				return UIElementBorderStyle.Default != borderStyle ? borderStyle : UIElementBorderStyle.Solid;
			}
		}

		#endregion Border styles

		#region Buttons

		/// <summary>
		/// Returns the buttons in the order of grouping: for each band, the label of a child band,
		/// then its group-by columns.
		/// </summary>
		internal ButtonDefinition[] GetButtons( )
		{
			List<ButtonDefinition> buttons = new List<ButtonDefinition>( );
			UltraGridLayout layout = this.Layout;

			if ( null != layout )
			{
				for ( int i = 0; i < layout.SortedBands.Count; i++ )
				{
					UltraGridBand band = layout.SortedBands[i];
					SortedColumnsCollection sortedColumns = band.SortedColumns;
					int groupByCount = sortedColumns.GroupBySortColumnsCount;

					if ( 0 == groupByCount )
						continue;

					if ( null != band.ParentBand )
						buttons.Add( new ButtonDefinition( band, null ) );

					for ( int j = 0; j < groupByCount; j++ )
						buttons.Add( new ButtonDefinition( band, sortedColumns[j] ) );
				}
			}

			return buttons.ToArray( );
		}

		/// <summary>
		/// Returns the size of the button: its caption in the button's font, its image, the
		/// room of the sort indicator for a column, the padding and the borders.
		/// </summary>
		internal Size GetButtonSize( ButtonDefinition buttonDef )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.Image;

			if ( null != buttonDef.column )
				this.ResolveGroupByButtonAppearance( ref appData, flags, buttonDef );
			else
				this.ResolveBandLabelAppearance( ref appData, flags );

			string caption = buttonDef.Caption;
			Size size = this.Layout.CalculateFontSize( ref appData, string.IsNullOrEmpty( caption ) ? "W" : caption );

			Image image;
			Size imageSize;
			this.CalcDisplayedImageSize( appData, size.Height, out image, out imageSize );
			if ( null != image )
				size.Width += imageSize.Width + 1;

			if ( null != buttonDef.column )
				size.Width += SORT_INDICATOR_WIDTH;

			int borderThickness = this.Layout.GetBorderThickness( null != buttonDef.column
				? this.ButtonBorderStyleResolved : this.BandLabelBorderStyleResolved );

			size.Width += 2 * ( borderThickness + BUTTON_PADDING_HORZ );
			size.Height += 2 * ( borderThickness + BUTTON_PADDING_VERT );

			return size;
		}

		/// <summary>
		/// Returns the image of the appearance and the size it is shown at: scaled down, keeping
		/// its proportions, to fit the height.
		/// </summary>
		internal void CalcDisplayedImageSize( AppearanceData appData, int height, out Image image, out Size size )
		{
			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
			image = appData.GetImage( null != grid ? grid.ImageList : null );
			size = Size.Empty;

			if ( null == image )
				return;

			size = image.Size;

			if ( height > 0 && size.Height > height )
			{
				size.Width = Math.Max( 1, size.Width * height / size.Height );
				size.Height = height;
			}
		}

		#endregion Buttons

		#region IdealHeight

		/// <summary>
		/// Returns the height the box needs: the prompt with its insets, or the buttons, each
		/// placed half a button lower than the one before in the Full style.
		/// </summary>
		internal int IdealHeight
		{
			get
			{
				// The box's element draws no border while BorderStyle is Default.
				int borders = UIElementBorderStyle.Default != this.BorderStyle ? 2 * this.Layout.GetBorderThickness( this.BorderStyle ) : 0;

				Size promptSize = this.PromptSize;
				ButtonDefinition[] buttons = this.GetButtons( );

				if ( 0 == buttons.Length )
					return promptSize.Height + 2 * PROMPT_INSET + borders;

				// The buttons start below a 4-pixel strip and 2 pixels of space, as the box's
				// element places them.
				int top = 6;
				int bottom = top;
				int previousHeight = 2 + promptSize.Height;

				if ( GroupByBoxStyle.Full == this.style )
					top -= previousHeight / 2;

				for ( int i = 0; i < buttons.Length; i++ )
				{
					if ( null == buttons[i].Caption )
						continue;

					Size buttonSize = this.GetButtonSize( buttons[i] );
					int buttonTop = top + ( GroupByBoxStyle.Full == this.style ? previousHeight / 2 : 0 );

					bottom = Math.Max( bottom, buttonTop + buttonSize.Height );

					top = buttonTop;
					previousHeight = buttonSize.Height;
				}

				return bottom + PROMPT_INSET + borders;
			}
		}

		#endregion IdealHeight

		#region UIElement

		/// <summary>
		/// Returns the element that shows the box, or null while it is not shown.
		/// </summary>
		[Browsable( false )]
		public UIElement UIElement
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				UIElement mainElement = null != layout ? layout.UIElement : null;

				return null != mainElement ? mainElement.GetDescendant( typeof( GroupByBoxUIElement ), this ) : null;
			}
		}

		#endregion UIElement

		#region Appearance resolution

		/// <summary>
		/// Resolves the appearance of the box: its own appearance, the style's group-by box role,
		/// then a dark control background.
		/// </summary>
		public new void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			base.ResolveAppearance( ref appData, ref requestedProps );

			this.ResolveRoleAndDefaults( StyleUtils.Role.GroupByBox, ref appData, ref requestedProps,
				SystemColors.ControlDark, SystemColors.ControlText );
		}

		/// <summary>
		/// Resolves the appearance of a band label: the band label appearance, the style's band
		/// label role, then the control colors.
		/// </summary>
		internal void ResolveBandLabelAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolveBandLabelAppearance( ref appData, ref requestedProps );
		}

		private void ResolveBandLabelAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasBandLabelAppearance )
				this.bandLabelAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

			this.ResolveRoleAndDefaults( StyleUtils.Role.GroupByBoxBandLabel, ref appData, ref requestedProps,
				SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveGroupByButtonAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps, ButtonDefinition buttonDef )
		{
			this.ResolveGroupByButtonAppearance( ref appData, ref requestedProps, buttonDef, true );
		}

		/// <summary>
		/// Resolves the appearance of a button: a column's header as a group-by box button, or a
		/// band label. Without resolveForeText the fore color is left for a later pass.
		/// </summary>
		internal void ResolveGroupByButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			ButtonDefinition buttonDef, bool resolveForeText )
		{
			AppearancePropFlags foreText = resolveForeText ? 0 : requestedProps & AppearancePropFlags.ForeColor;
			AppearancePropFlags props = requestedProps & ~foreText;

			if ( null != buttonDef.column )
				buttonDef.column.Header.ResolveAppearance( ref appData, ref props, true, false, true );
			else
				this.ResolveBandLabelAppearance( ref appData, ref props );

			requestedProps = props | foreText;
		}

		private void ResolveRoleAndDefaults( StyleUtils.Role role, ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			Color backColor, Color foreColor )
		{
			if ( null != this.Layout )
			{
				ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( SpecialBoxBase ), requestedProps );
				context.Role = StyleUtils.GetRole( this.Layout, role, out context.ResolutionOrder );

				if ( context.ResolutionOrder.UseStyleBefore || context.ResolutionOrder.UseStyleAfter )
					StyleUtils.ResolveAppearance( RoleState.Normal, ref appData, ref context );

				requestedProps = context.UnresolvedProps;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion Appearance resolution

		#region ShouldSerialize, Reset, InitializeFrom

		/// <summary>
		/// Returns whether any property differs from its default.
		/// </summary>
		public override bool ShouldSerialize( )
		{
			return base.ShouldSerialize( ) ||
				GroupByBoxStyle.Full != this.style ||
				UIElementBorderStyle.Default != this.buttonConnectorStyle ||
				( this.HasBandLabelAppearance && this.bandLabelAppearanceHolder.ShouldSerialize( ) );
		}

		/// <summary>
		/// Sets every property back to its default.
		/// </summary>
		public override void Reset( )
		{
			base.Reset( );

			this.Style = GroupByBoxStyle.Full;
			this.ButtonConnectorStyle = UIElementBorderStyle.Default;

			if ( null != this.bandLabelAppearanceHolder )
				this.bandLabelAppearanceHolder.Reset( );
		}

		internal override void InitializeFrom( SpecialBoxBase source, PropertyCategories propertyCategories )
		{
			base.InitializeFrom( source, propertyCategories );

			GroupByBox typedSource = source as GroupByBox;
			if ( null == typedSource || 0 == ( propertyCategories & PropertyCategories.General ) )
				return;

			this.Style = typedSource.style;
			this.ButtonConnectorStyle = typedSource.buttonConnectorStyle;

			if ( typedSource.HasBandLabelAppearance )
			{
				AppearanceBase temp = this.BandLabelAppearance;
				this.bandLabelAppearanceHolder.InitializeFrom( typedSource.bandLabelAppearanceHolder );
			}
			else if ( null != this.bandLabelAppearanceHolder )
				this.bandLabelAppearanceHolder.Reset( );
		}

		#endregion ShouldSerialize, Reset, InitializeFrom

		#region Notifications

		/// <summary>
		/// Passes a change of the box's appearances on, as the AddNewBox does.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.OnSubObjectPropChangedHelper( propChange ) )
				return;

			if ( this.HasBandLabelAppearance && this.bandLabelAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.BandLabelAppearance, propChange );
			else
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		internal override void OnInitLayout( )
		{
			base.OnInitLayout( );

			if ( null != this.Layout && null != this.bandLabelAppearanceHolder )
				this.bandLabelAppearanceHolder.Collection = this.Layout.Appearances;
		}

		/// <summary>
		/// Unhooks the band label appearance.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.bandLabelAppearanceHolder )
			{
				this.bandLabelAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.bandLabelAppearanceHolder.Reset( );
				this.bandLabelAppearanceHolder = null;
			}

			base.OnDispose( );
		}

		#endregion Notifications
	}
}
