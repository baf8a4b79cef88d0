/*
 * Holds the settings of a status-bar panel that shows progress: a Minimum..Maximum range with a
 * Value kept inside it, label text and percent format, style, segment width, two lazily created
 * appearances, and the role and format provider that the owner assigns. Each public scalar setter
 * ignores an unchanged value, validates where a rule applies, stores the value, then calls
 * NotifyPropChange with the matching ProgressBarPropertyIds member. Changes made inside either
 * appearance arrive through SubObjectPropChangeHandler and are forwarded as Appearance or
 * FillAppearance notifications. InitAppearances gives both holders the shared appearances
 * collection. The explicit IProgressBarInfo members expose the same values to the progress bar
 * rendering code, with orientation fixed to horizontal and border fixed to none.
 */
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
   /// <summary>
   /// Represents the formatting characteristics of a panels which displays progress.
   /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ProgressBarInfo : SubObjectBase, Win.UltraWinProgressBar.IProgressBarInfo
    {
        #region Member Vars 

        #region Minimum

        private const int MinimumDefault = 0;
        /// <summary>
        /// Left at the language default of zero, which equals MinimumDefault, so a new instance
        /// starts with the range 0..100 and Value 0.
        /// </summary>
        private int minimum;

        #endregion Minimum

        #region Maximum

        private const int MaximumDefault = 100;
        /// <summary>
        /// Starts at MaximumDefault (100); the Minimum and Value setters check against this field.
        /// </summary>
        private int maximum = ProgressBarInfo.MaximumDefault;

        #endregion Maximum

        #region Appearance

        /// <summary>
        /// Created on the first read or write of Appearance; while null, HasAppearance is false and
        /// nothing about this appearance is serialized or reset.
        /// </summary>
        AppearanceHolder appearanceHolder;

        #endregion Appearance

        #region FillAppearance

        AppearanceHolder fillAppearanceHolder;

        #endregion FillAppearance

        #region Value

        private const int ValueDefault = 0;
        private int progressValue = ProgressBarInfo.ValueDefault;

        #endregion Value

        #region Style

        private const Win.UltraWinProgressBar.ProgressBarStyle StyleDefault = Win.UltraWinProgressBar.ProgressBarStyle.Default;
        private Win.UltraWinProgressBar.ProgressBarStyle style = Win.UltraWinProgressBar.ProgressBarStyle.Default;

        #endregion Style

        #region Resolved Appearance Related

        /// <summary>
        /// Shared collection supplied by InitAppearances; each access to Appearance or
        /// FillAppearance reassigns it to the holder, so a holder created before InitAppearances
        /// still picks it up later.
        /// </summary>
        private AppearancesCollection appearances;

        #endregion Resolved Appearance Related

        #region Label 
        /// <summary>
        /// The default "[Formatted]" is repeated as a literal in the DefaultValue attribute, in
        /// ShouldSerialize and in Reset, so all four places must agree.
        /// </summary>
        private string label = "[Formatted]";
        #endregion Label 

        #region PercentFormat
        private string percentFormat = "P0";
        #endregion PercentFormat

        #region ShowLabel
        private const bool ShowLabelDefault = true;
        private bool showLabel = ProgressBarInfo.ShowLabelDefault;
        #endregion ShowLabel

        #region SegmentWidth
        /// <summary>
        /// -1 is the default; ShouldSerialize and Reset compare against the same literal.
        /// </summary>
        private int segmentWidth = -1;
        #endregion SegmentWidth

        #region FormatInfo
        /// <summary>
        /// Set only through the internal FormatInfo property and exposed unchanged through
        /// IProgressBarInfo.FormatInfo; null until assigned.
        /// </summary>
        private IFormatProvider formatInfo;
        #endregion FormatInfo

        #region ComponentRole
        /// <summary>
        /// Null until set through ComponentRole; in that case the ResolutionOrder member falls back
        /// to ResolutionOrder.Default.
        /// </summary>
        private ComponentRole componentRole;
        #endregion ComponentRole

        #region UIRole

        /// <summary>
        /// Built on demand by the IProgressBarInfo UIRole and UIRoleFillArea getters whenever
        /// IsEmpty, and reset when ComponentRole changes.
        /// </summary>
        private AppStyling.UIRoleCache roleCache;
        private AppStyling.UIRoleCache roleFillCache;

        #endregion //UIRole

        #endregion Member Vars 

        #region Constructor 

        /// <summary>
        /// <see cref="ProgressBarInfo"/> constructor
        /// </summary>
        public ProgressBarInfo()
        {
        }

        #endregion Constructor 

        #region Properties 

        #region Public 

        #region Minimum

        /// <summary>
        /// Determines the minimum value that can be assigned to <see cref="ProgressBarInfo.Value"/>.
        /// </summary>
        [LocalizedDescription("LD_ProgressBarInfo_P_Minimum")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(MinimumDefault)]
        public int Minimum
        {
            get
            {
                return this.minimum;
            }

            set
            {
                // An unchanged value returns early, which skips both the range check and the
                // notification.
                if (this.minimum == value)
                    return;

                // Raising Minimum above Maximum throws; an equal value is allowed, which leaves
                // exactly one valid Value.
                if (value > this.maximum)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_21"));

                this.minimum = value;

                // Value is pulled up through its own setter, so its notification comes before the
                // Minimum one. Example: with range 0..100 and Value 10, setting Minimum to 20
                // makes Value 20.
                if (this.progressValue < value)
                    this.Value = value;

                this.NotifyPropChange(ProgressBarPropertyIds.Minimum);
            }
        }

        #endregion Minimum

        #region Maximum

        /// <summary>
        /// Gets/sets the Maximum allowable value of the underlying <see cref="ProgressBarInfo.Value"/>.
        /// </summary>
        [LocalizedDescription("LD_ProgressBarInfo_P_Maximum")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(ProgressBarInfo.MaximumDefault)]
        public int Maximum
        {
            get
            {
                return this.maximum;
            }

            set
            {
                if (this.maximum == value)
                    return;

                // Lowering Maximum below Minimum throws; an equal value is allowed.
                if (value < this.minimum)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_22"));

                this.maximum = value;

                // Value is pulled down through its setter. For example, Value 90 becomes 50 when
                // Maximum is set to 50, and that notification comes before the Maximum one.
                if (this.progressValue > value)
                    this.Value = value;

                this.NotifyPropChange(ProgressBarPropertyIds.Maximum);
            }
        }

        #endregion Maximum

        #region Appearance

        /// <summary>
        /// Returns or sets the appearance object used to control appearance settings of the progress bar.
        /// </summary>		
        [LocalizedDescription("LD_ProgressBarInfo_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
        {
            get
            {
                // The holder is created and hooked to SubObjectPropChangeHandler on the first
                // read, so reading Appearance creates the holder, while HasAppearance stays false
                // until the holder reports an appearance.
                if (this.appearanceHolder == null)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // Reassigned on every read, so the holder always resolves against the current
                // shared collection.
                this.appearanceHolder.Collection = this.appearances;

                return this.appearanceHolder.Appearance;
            }
            set
            {
                // The setter acts only when there is no holder yet, when the holder has no
                // appearance, or when a different object is assigned; assigning the object already
                // held does nothing and raises no notification.
                if (this.appearanceHolder == null ||
                    this.appearanceHolder.HasAppearance == false ||
                    value != this.appearanceHolder.Appearance)
                {
                    if (this.appearanceHolder == null)
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Collection = this.appearances;
                    this.appearanceHolder.Appearance = value;

                    this.NotifyPropChange(ProgressBarPropertyIds.Appearance);
                }
            }
        }

		/// <summary>
		/// Returns true if the appearance has properties set that require serialization
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
        /// Returns true if Appearance should be serialized.
        /// </summary>
        /// <returns></returns>
		protected bool ShouldSerializeAppearance()
        {
            // An appearance must both exist and pass the holder's own ShouldSerialize, so an
            // appearance that keeps only default settings is not written out.
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

		/// <summary>
		/// Resets the appearance object by releasing all properties currently set in it.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// When no appearance was ever set, this does nothing and raises no notification.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
			}
		}

		#endregion Appearance

		#region FillAppearance

		/// <summary>
		/// Returns or sets the appearance object used to control appearance settings of the progress bar.
		/// </summary>		
		[LocalizedDescription( "LD_ProgressBarInfo_P_FillAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public AppearanceBase FillAppearance
		{
			get
			{
				// Same lazy creation and hook-up as Appearance, using the fill area's own holder.
				if ( this.fillAppearanceHolder == null )
				{
					this.fillAppearanceHolder = new AppearanceHolder();
					this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                this.fillAppearanceHolder.Collection = this.appearances;

				return this.fillAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as the Appearance setter: assigning the appearance the holder already
				// has does nothing.
				if (	this.fillAppearanceHolder == null					|| 
						this.fillAppearanceHolder.HasAppearance == false	|| 
						value != this.fillAppearanceHolder.Appearance )
				{
					if(this.fillAppearanceHolder==null)
					{
						this.fillAppearanceHolder = new AppearanceHolder();
						this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

                    this.fillAppearanceHolder.Collection = this.appearances;
					this.fillAppearanceHolder.Appearance = value;

					this.NotifyPropChange(ProgressBarPropertyIds.FillAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the appearance has properties set that require serialization
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced ), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFillAppearance
		{
			get { return this.fillAppearanceHolder != null && this.fillAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		///Returns true if Appearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeFillAppearance()
		{
			return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance object by releasing all properties currently set in it.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFillAppearance()
		{
			if ( this.HasFillAppearance )
			{
				this.fillAppearanceHolder.Reset();
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
			}
		}

		#endregion FillAppearance

		#region Value
		/// <summary>
		/// Gets/sets the underlying value.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ProgressBarInfo.ValueDefault)]
		public int Value
		{
			get
			{
				return this.progressValue;
			}

			set
			{
				// An equal value returns before the range check, so it can never throw.
				if (this.progressValue == value)
					return;

				// Both bounds are inclusive: with range 0..100, 0 and 100 are accepted, while -1
				// or 101 throws.
				if (value < this.minimum || value > this.maximum)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_23"));

				this.progressValue = value;

				this.NotifyPropChange(ProgressBarPropertyIds.Value);
			}
		}
		#endregion Value

		#region Style
		/// <summary>
		/// Returns or sets the style of the ProgressBar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Set this property to one of the members of <see cref="Win.UltraWinProgressBar.ProgressBarStyle"/> enumeration.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ProgressBarInfo.StyleDefault)]
		public Win.UltraWinProgressBar.ProgressBarStyle Style
		{
			get
			{
				return this.style;
			}

			set
			{
				// The enum check rejects any value that is not a defined member, such as a cast
				// integer, by throwing InvalidEnumArgumentException.
				if (value == this.style)
					return;

				//validate the value passed in
				if (!(System.Enum.IsDefined(typeof(Win.UltraWinProgressBar.ProgressBarStyle), value)))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(Win.UltraWinProgressBar.ProgressBarStyle));

				this.style = value;
				this.NotifyPropChange(ProgressBarPropertyIds.ProgressBarStyle);
			}
		}
		#endregion Style

		#region Label
		/// <summary>
		/// Returns or sets the label.
		/// </summary>  
		[LocalizedDescription("LD_ProgressBarInfo_P_Label")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("[Formatted]")]
		[Localizable( true )]
		public string Label
		{
			get
			{
				return this.label;
			}

			set
			{

				if (this.label == value)
					return;

				// Null is stored as an empty string, so the getter never returns null.
				if (value == null)
					this.label = string.Empty;
				else this.label = value;

				this.NotifyPropChange(ProgressBarPropertyIds.Label);
			}
		}
		#endregion Label

		#region PercentFormat
		/// <summary>
		/// Returns or Sets the Percent Format is <see cref="ProgressBarInfo.Label"/> has a value of "[Formatted]".
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_PercentFormat")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue("P0")]
		[Localizable( true )]
		public string PercentFormat
		{
			get
			{
				return this.percentFormat;
			}

			set
			{
				if (this.percentFormat == value)
					return;

				// No validation or null mapping is done here, unlike Label; the string is stored
				// as given.
				this.percentFormat = value;
				this.NotifyPropChange(ProgressBarPropertyIds.PercentFormat);
			}
		}
		#endregion PercentFormat

		#region ShowLabel
		/// <summary>
		/// Gets/sets whether no display is shown in the progress bar in addition to the actually progress element.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_ShowLabel")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ProgressBarInfo.ShowLabelDefault)]
		public bool ShowLabel
		{
			get
			{
				return this.showLabel;
			}

			set
			{
				if (this.showLabel == value)
					return;

				this.showLabel = value;
				this.NotifyPropChange(ProgressBarPropertyIds.ShowLabel);
			}
		}
		#endregion ShowLabel

		#region SegmentWidth
		/// <summary>
		/// Gets/sets the width of the discrete segment being displayed when the <see cref="ProgressBarInfo.Style"/> property is set to Discrete.
		/// </summary>
		[DefaultValue(-1)]
		[LocalizedDescription("LD_ProgressBarInfo_P_SegmentWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int SegmentWidth
		{
			get
			{
				return this.segmentWidth;
			}

			set
			{
				if (this.segmentWidth == value)
					return;

				// Any integer is stored as given, including the -1 default and zero or negative
				// values.
				this.segmentWidth = value;
				this.NotifyPropChange(ProgressBarPropertyIds.SegmentWidth);
			}
		}
		#endregion SegmentWidth

		#endregion Public 

		#region Private 

		#region FormatInfo
		internal IFormatProvider FormatInfo
		{
			// Assigning this raises no NotifyPropChange, unlike the public properties.
			get { return this.formatInfo; }
			set { this.formatInfo = value; }
		}
		#endregion FormatInfo
	
		#region ComponentRole

		protected internal ComponentRole ComponentRole
		{
			get { return this.componentRole; }
			set 
			{ 
				// Only a different role clears the caches, so the next UIRole or UIRoleFillArea
				// read rebuilds them with the new role.
				if (value != this.componentRole)
				{
					this.componentRole = value;

					//mark the role cache to be reset
					this.roleCache.Reset();
					this.roleFillCache.Reset();
				}
			}
		} 

		#endregion //ComponentRole	

		#endregion Private 

		#endregion Properties 

		#region Methods

		internal protected void InitAppearances(AppearancesCollection appearances)
		{
			// Stores the collection for holders created later and passes it at once to any holder
			// that already exists.
			this.appearances = appearances;

			if (this.fillAppearanceHolder != null)
				this.fillAppearanceHolder.Collection = appearances;

			if (this.appearanceHolder != null)
				this.appearanceHolder.Collection = appearances;
		}

		#region OnDispose

		/// <summary>
		/// The dispose method that gets called when being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.HasFillAppearance)
			{
				// The handler is removed before the holder is dropped, so this holder stops
				// calling back into this object.
				this.fillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.fillAppearanceHolder = null;
			}
			base.OnDispose();
		}
		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>		
		/// Called when a property of a sub object has been changed through its property setter.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// A change is forwarded only when its source is a holder's root appearance; it is
			// tagged Appearance or FillAppearance and carries the original change info. Every
			// change then reaches the base handler.
			if (this.HasAppearance)
			{
				if (propChangeInfo.Source == this.appearanceHolder.RootAppearance)
					this.NotifyPropChange(ProgressBarPropertyIds.Appearance, propChangeInfo);
			}

			if (this.HasFillAppearance)
			{
				if (propChangeInfo.Source == this.fillAppearanceHolder.RootAppearance)
					this.NotifyPropChange(ProgressBarPropertyIds.FillAppearance, propChangeInfo);
			}

			base.OnSubObjectPropChanged(propChangeInfo);
		}
		#endregion OnSubObjectPropChanged

		#region ShouldSerialize 
        /// <summary>
        /// Returns true if property maps to property that is not default.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerialize()
        {
            // True as soon as any single setting differs from its default; each appearance counts
            // only when its ShouldSerialize helper agrees.
            return (this.Minimum != MinimumDefault ||
                this.Maximum != MaximumDefault ||
                this.ShouldSerializeAppearance() ||
                this.ShouldSerializeFillAppearance() ||
                this.Value != ValueDefault ||
                this.Style != StyleDefault ||
                !"[Formatted]".Equals(this.Label) ||
                !"P0".Equals(this.PercentFormat) ||
                this.ShowLabel != ShowLabelDefault ||
                this.SegmentWidth != -1);
        }
        #endregion ShouldSerialize 

		#region Reset 
		/// <summary>
		/// Resets this object to their default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void Reset()
        {
            // Minimum is reset before Maximum. With a range above the defaults, such as 200..300,
            // setting Minimum to 0 works, but with a range below them, such as -50..-10, Maximum
            // is set first.
            if (this.maximum < MinimumDefault)
                this.Maximum = MaximumDefault;
            // Each step goes through the public setters, so every changed setting raises its own
            // notification and unchanged settings raise none.
            this.Minimum = MinimumDefault;
            this.Maximum = MaximumDefault;
            this.ResetAppearance();
            this.ResetFillAppearance();
            // By this point the range is 0..100, so setting Value to 0 cannot throw.
            this.Value = ValueDefault;
            this.Style = StyleDefault;
            this.Label = "[Formatted]";
            this.PercentFormat = "P0";
            this.ShowLabel = ShowLabelDefault;
            this.SegmentWidth = -1;
        }
        #endregion Reset 

        #region ToString
        /// <summary>
        /// Create string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For a new instance this gives "ProgressBarInfo [Default], Min = 0, Max = 100".
            return string.Format("ProgressBarInfo [{0}], Min = {1}, Max = {2}", this.Style, this.Minimum, this.Maximum);
        }
        #endregion ToString

        #endregion Methods

		#region IProgressBarInfo Members

		// Always return horizontal for UltraStatusBar.
		//
		System.Windows.Forms.Orientation Win.UltraWinProgressBar.IProgressBarInfo.Orientation
		{
			get { return System.Windows.Forms.Orientation.Horizontal; }
		}

		UIElementBorderStyle Win.UltraWinProgressBar.IProgressBarInfo.BorderStyle
		{
			// Always return no border for UltraStatusBar.
			//
			get { return UIElementBorderStyle.None; }
		}

		void Win.UltraWinProgressBar.IProgressBarInfo.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Resolution is handed to the static helper of UltraProgressBar, with this object
			// passed as the source of the settings.
			Win.UltraWinProgressBar.UltraProgressBar.ResolveAppearance( this, ref appearance, ref requestedProps );
		}

		void Win.UltraWinProgressBar.IProgressBarInfo.ResolveFillAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Win.UltraWinProgressBar.UltraProgressBar.ResolveFillAppearance(this, ref appearance, ref requestedProps);
		}

		IFormatProvider Win.UltraWinProgressBar.IProgressBarInfo.FormatInfo
		{
			// These explicit members forward to the internal and public properties, so the
			// progress bar code sees the same values.
			get { return this.FormatInfo; }
		}

		int Win.UltraWinProgressBar.IProgressBarInfo.SegmentWidth
		{
			get { return this.SegmentWidth; }
		}

		AppearanceBase Win.UltraWinProgressBar.IProgressBarInfo.Appearance
		{
			// Reading through the interface creates the appearance holder if none exists, just as
			// reading the public property does.
			get { return this.Appearance; }
		}

		AppearanceBase Win.UltraWinProgressBar.IProgressBarInfo.FillAppearance
		{
			get { return this.FillAppearance; }
		}

		string Win.UltraWinProgressBar.IProgressBarInfo.Label
		{
			get { return this.Label; }
		}

		int Win.UltraWinProgressBar.IProgressBarInfo.Maximum
		{
			get { return this.Maximum; }
		}

		int Win.UltraWinProgressBar.IProgressBarInfo.Minimum
		{
			get { return this.Minimum; }
		}

		string Win.UltraWinProgressBar.IProgressBarInfo.PercentFormat
		{
			get { return this.PercentFormat; }
		}

		bool Win.UltraWinProgressBar.IProgressBarInfo.ShowLabel
		{
			get { return this.ShowLabel; }
		}

		Win.UltraWinProgressBar.ProgressBarStyle Win.UltraWinProgressBar.IProgressBarInfo.Style
		{
			get { return this.Style; }
		}

		int Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.Value
		{
			get { return this.Value; }
		}

        Infragistics.Win.AppStyling.UIRole Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.UIRole
        {
            get
            {
                // The role is built once with the fixed name "StatusBarProgressBar" and reused
                // until a ComponentRole change resets the cache.
                if (this.roleCache.IsEmpty)
                {
                    this.roleCache = new UIRoleCache(this.componentRole, "StatusBarProgressBar");					
                }

                return this.roleCache.Role;
            }
        }


        Infragistics.Win.AppStyling.UIRole Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.UIRoleFillArea
        {
            get
            {
                if (this.roleFillCache.IsEmpty)
                {
                    // The fill area uses its own name and cache, so the two roles are resolved
                    // separately.
                    this.roleFillCache = new UIRoleCache(this.componentRole, "ProgressBarFill");
                }

                return this.roleFillCache.Role;                
            }
        }

		Infragistics.Win.AppStyling.ResolutionOrder Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.ResolutionOrder
		{ 
			get 
			{
				// Without a component role, the default resolution order is used.
				if ( this.componentRole == null )
					return Infragistics.Win.AppStyling.ResolutionOrder.Default;
					
				return this.componentRole.ResolutionOrder;
			} 
		}

		#endregion
	}
}
