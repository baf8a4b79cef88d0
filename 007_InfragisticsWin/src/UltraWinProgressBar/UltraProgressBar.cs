#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion Using directives

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// A progress bar control. It draws through a <see cref="ProgressBarEditor"/> whose owner
	/// reads the control's settings; its label is the <see cref="Text"/> with the tokens of
	/// <see cref="FormatText"/> filled in.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultProperty("Value")]
	public class UltraProgressBar : UltraControlBase, IProgressBarInfoEx
	{
		#region Private Members

		private const string DefaultLabel = "[Formatted]";

		private int minimum;
		private int maximum = 100;
		private int value;
		private int step = 10;
		private Orientation orientation = Orientation.Horizontal;
		private bool textVisible = true;
		private string percentFormat = string.Empty;
		private IFormatProvider formatInfo;
		private ProgressBarStyle style = ProgressBarStyle.Default;
		private int segmentWidth;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Appearance appearance;
		private Appearance fillAppearance;
		private PercentSettingsCollection percentSettings;

		private ProgressBarEditor progressEditor;
		private ProgressBarEmbeddableOwner progressBarOwner;
		private ProgressBarControlUIElement controlElement;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new progress bar from 0 to 100.
		/// </summary>
		public UltraProgressBar()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
			base.Text = DefaultLabel;
		}

		#endregion Constructor

		#region Properties

		/// <summary>The value at the start of the bar.</summary>
		[DefaultValue(0)]
		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				if ( this.minimum == value )
					return;

				this.minimum = value;

				if ( this.maximum < value )
					this.maximum = value;

				this.value = Math.Max( this.value, value );
				this.OnProgressChanged();
			}
		}

		/// <summary>The value at the end of the bar.</summary>
		[DefaultValue(100)]
		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				if ( this.maximum == value )
					return;

				this.maximum = value;

				if ( this.minimum > value )
					this.minimum = value;

				this.value = Math.Min( this.value, value );
				this.OnProgressChanged();
			}
		}

		/// <summary>The progress, from <see cref="Minimum"/> to <see cref="Maximum"/>.</summary>
		[DefaultValue(0)]
		public int Value
		{
			get { return this.value; }
			set
			{
				if ( value < this.minimum || value > this.maximum )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.value == value )
					return;

				this.value = value;
				this.OnProgressChanged();
			}
		}

		/// <summary>The amount <see cref="PerformStep"/> adds to <see cref="Value"/>.</summary>
		[DefaultValue(10)]
		public int Step
		{
			get { return this.step; }
			set { this.step = value; }
		}

		/// <summary>Advances <see cref="Value"/> by <see cref="Step"/>, within the range.</summary>
		public void PerformStep()
		{
			this.Value = Math.Max( this.minimum, Math.Min( this.maximum, this.value + this.step ) );
		}

		/// <summary>The direction the bar fills in.</summary>
		[DefaultValue(Orientation.Horizontal)]
		public Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if ( this.orientation == value )
					return;

				this.orientation = value;
				this.OnProgressChanged();
			}
		}

		/// <summary>
		/// The label; the tokens [Percent], [Formatted], [Value] and the others of
		/// <see cref="FormatText"/> are filled in.
		/// </summary>
		[DefaultValue(DefaultLabel)]
		[Localizable(true)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				this.OnProgressChanged();
			}
		}

		/// <summary>Whether the label is shown.</summary>
		[DefaultValue(true)]
		public bool TextVisible
		{
			get { return this.textVisible; }
			set
			{
				if ( this.textVisible == value )
					return;

				this.textVisible = value;
				this.OnProgressChanged();
			}
		}

		/// <summary>The numeric format of the percentages in the label.</summary>
		[DefaultValue("")]
		public string PercentFormat
		{
			get { return this.percentFormat; }
			set
			{
				this.percentFormat = value ?? string.Empty;
				this.OnProgressChanged();
			}
		}

		/// <summary>The culture the label is formatted in, or null for the current one.</summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public IFormatProvider FormatInfo
		{
			get { return this.formatInfo; }
			set
			{
				this.formatInfo = value;
				this.OnProgressChanged();
			}
		}

		/// <summary>How the filled part is drawn.</summary>
		[DefaultValue(ProgressBarStyle.Default)]
		public ProgressBarStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				this.OnProgressChanged();
			}
		}

		/// <summary>The width of a segment of a segmented bar, or 0 for the default.</summary>
		[DefaultValue(0)]
		public int SegmentWidth
		{
			get { return this.segmentWidth; }
			set
			{
				this.segmentWidth = Math.Max( 0, value );
				this.OnProgressChanged();
			}
		}

		/// <summary>The border of the bar.</summary>
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				this.OnProgressChanged();
			}
		}

		/// <summary>The border of the bar, with the default resolved.</summary>
		[Browsable(false)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.borderStyle; }
		}

		/// <summary>The appearance of the bar.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.OnAppearancePropChanged;
				}

				return this.appearance;
			}
		}

		/// <summary>The appearance of the filled part.</summary>
		public AppearanceBase FillAppearance
		{
			get
			{
				if ( this.fillAppearance == null )
				{
					this.fillAppearance = new Appearance();
					this.fillAppearance.SubObjectPropChanged += this.OnAppearancePropChanged;
				}

				return this.fillAppearance;
			}
		}

		/// <summary>Appearances that apply from given percentages on.</summary>
		public PercentSettingsCollection PercentSettings
		{
			get
			{
				if ( this.percentSettings == null )
				{
					this.percentSettings = new PercentSettingsCollection();
					this.percentSettings.SubObjectPropChanged += this.OnAppearancePropChanged;
				}

				return this.percentSettings;
			}
		}

		/// <summary>Returns true when the control is hosted by a designer.</summary>
		[Browsable(false)]
		public bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>The editor that draws the bar.</summary>
		[Browsable(false)]
		public ProgressBarEditor ProgressEditor
		{
			get
			{
				if ( this.progressEditor == null )
					this.progressEditor = new ProgressBarEditor( this.ProgressBarOwner );

				return this.progressEditor;
			}
		}

		/// <summary>The owner through which the editor reads the control's settings.</summary>
		[Browsable(false)]
		public ProgressBarEmbeddableOwner ProgressBarOwner
		{
			get
			{
				if ( this.progressBarOwner == null )
					this.progressBarOwner = new ProgressBarEmbeddableOwner( this );

				return this.progressBarOwner;
			}
		}

		/// <summary>The element that draws the control.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new ProgressBarControlUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>The size of a new progress bar.</summary>
		protected override Size DefaultSize
		{
			get { return new Size( 100, 23 ); }
		}

		#endregion Properties

		#region IProgressBarInfo

		string IProgressBarInfo.Label
		{
			get { return this.Text; }
		}

		bool IProgressBarInfo.ShowLabel
		{
			get { return this.textVisible; }
		}

		UIElementBorderStyle IProgressBarInfo.BorderStyle
		{
			get { return this.BorderStyleResolved; }
		}

		ResolutionOrder IProgressBarInfo.ResolutionOrder
		{
			get { return this.ComponentRole != null ? this.ComponentRole.ResolutionOrder : ResolutionOrder.Default; }
		}

		void IProgressBarInfo.ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveAppearance( this, ref appearance, ref requestedProps );
		}

		void IProgressBarInfo.ResolveFillAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveFillAppearance( this, ref appearance, ref requestedProps );
		}

		UIRole IProgressBarInfo.UIRole
		{
			get { return this.ComponentRole != null ? this.ComponentRole.GetRole( (int)ControlUIRole.Control ) : null; }
		}

		UIRole IProgressBarInfo.UIRoleFillArea
		{
			get { return null; }
		}

		#endregion IProgressBarInfo

		#region Static helpers

		/// <summary>
		/// Returns the label of the bar with its tokens filled in: [Percent] and
		/// [RemainingPercent] in the percent format, [Formatted] and [RemainingFormatted] with a
		/// percent sign, [Value], [Minimum], [Maximum], [Range], [Completed] and [Remaining] as
		/// numbers. Returns an empty string when the label is hidden.
		/// </summary>
		public static string FormatText( IProgressBarInfo info, string label )
		{
			if ( info == null || !info.ShowLabel )
				return string.Empty;

			if ( label == null )
				label = info.Label;

			if ( string.IsNullOrEmpty( label ) )
				label = DefaultLabel;

			IFormatProvider provider = info.FormatInfo ?? CultureInfo.CurrentCulture;
			string format = string.IsNullOrEmpty( info.PercentFormat ) ? "0" : info.PercentFormat;

			int min = info.Minimum;
			int max = info.Maximum;
			int val = Math.Max( min, Math.Min( max, info.Value ) );
			int range = max - min;

			decimal percent = range == 0 ? 0m : ( val - min ) * 100m / range;
			decimal remainingPercent = 100m - percent;

			string percentText = percent.ToString( format, provider );
			string remainingPercentText = remainingPercent.ToString( format, provider );

			// Longer tokens go first, so [RemainingPercent] is not read as [Remaining] + text.
			return label
				.Replace( "[RemainingFormatted]", remainingPercentText + "%" )
				.Replace( "[RemainingPercent]", remainingPercentText )
				.Replace( "[Formatted]", percentText + "%" )
				.Replace( "[Percent]", percentText )
				.Replace( "[Remaining]", ( max - val ).ToString( provider ) )
				.Replace( "[Completed]", ( val - min ).ToString( provider ) )
				.Replace( "[Minimum]", min.ToString( provider ) )
				.Replace( "[Maximum]", max.ToString( provider ) )
				.Replace( "[Value]", val.ToString( provider ) )
				.Replace( "[Range]", range.ToString( provider ) );
		}

		/// <summary>
		/// Merges the appearance of the bar: the setting for the current percentage, then the
		/// bar's own appearance, then the defaults.
		/// </summary>
		public static void ResolveAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveAppearance( info, ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// Merges the appearance of the bar, with the defaults when <paramref name="resolveDefaults"/>.
		/// </summary>
		public static void ResolveAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )
		{
			if ( info != null )
			{
				PercentSetting setting = GetCurrentPercentSetting( info );

				if ( setting != null && setting.HasAppearance )
					setting.Appearance.MergeData( ref appearance, ref requestedProps );

				if ( info.Appearance != null )
					info.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( !resolveDefaults )
				return;

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

		/// <summary>
		/// Merges the appearance of the filled part: the setting for the current percentage,
		/// then the bar's fill appearance, then the defaults.
		/// </summary>
		public static void ResolveFillAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveFillAppearance( info, ref appearance, ref requestedProps, true );
		}

		/// <summary>
		/// Merges the appearance of the filled part, with the defaults when <paramref name="resolveDefaults"/>.
		/// </summary>
		public static void ResolveFillAppearance( IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )
		{
			if ( info != null )
			{
				PercentSetting setting = GetCurrentPercentSetting( info );

				if ( setting != null && setting.HasFillAppearance )
					setting.FillAppearance.MergeData( ref appearance, ref requestedProps );

				if ( info.FillAppearance != null )
					info.FillAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( resolveDefaults )
				ResolveFillAppearanceDefaults( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Fills in the default colors of the filled part.
		/// </summary>
		public static void ResolveFillAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.HighlightText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		private static PercentSetting GetCurrentPercentSetting( IProgressBarInfo info )
		{
			IProgressBarInfoEx infoEx = info as IProgressBarInfoEx;
			PercentSettingsCollection settings = infoEx != null ? infoEx.PercentSettings : null;

			if ( settings == null || settings.Count == 0 )
				return null;

			int range = info.Maximum - info.Minimum;
			decimal percent = range == 0 ? 0m : ( info.Value - info.Minimum ) * 100m / range;

			// The setting of the highest percentage reached applies.
			PercentSetting result = null;

			for ( int i = 0; i < settings.Count; i++ )
			{
				PercentSetting setting = settings[i];

				if ( setting.Percent <= percent && ( result == null || setting.Percent > result.Percent ) )
					result = setting;
			}

			return result;
		}

		#endregion Static helpers

		#region Private methods

		private void OnProgressChanged()
		{
			if ( this.controlElement != null )
				this.controlElement.DirtyChildElements();

			this.Invalidate();
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.OnProgressChanged();
		}

		/// <summary>
		/// Releases the appearances of the bar.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.appearance != null )
					this.appearance.SubObjectPropChanged -= this.OnAppearancePropChanged;
				if ( this.fillAppearance != null )
					this.fillAppearance.SubObjectPropChanged -= this.OnAppearancePropChanged;
				if ( this.percentSettings != null )
					this.percentSettings.SubObjectPropChanged -= this.OnAppearancePropChanged;
			}

			base.Dispose( disposing );
		}

		#endregion Private methods
	}
}
