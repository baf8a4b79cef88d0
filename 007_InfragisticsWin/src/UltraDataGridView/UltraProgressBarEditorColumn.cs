#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinProgressBar;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using ProgressBarStyle = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle;

#endregion // Using directives
    
namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// A column using an UltraProgressBar as it's embeddable editor.
    /// </summary>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraProgressBar.png")]
    public class UltraProgressBarEditorColumn : UltraColumnBase
    {
			#region Members

        /// <summary>
        /// The FillAppearance setter keeps this holder in step with the editor; HasFillAppearance
        /// and the serialize and reset members read it.
        /// </summary>
        private AppearanceHolder fillAppearanceHolder;
        /// <summary>
        /// Orientation is kept on the column, not the editor, and the editor reads it through
        /// ColumnOwner.IsVertical.
        /// </summary>
        private Orientation orientation;
			#endregion // Members
        
			#region Methods

				#region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public UltraProgressBarEditorColumn()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container.</param>
        public UltraProgressBarEditorColumn(IContainer container)
            :base(container)
        {
        }

				#endregion // Public Methods

        #region CreateEditor

        /// <summary>
        /// Called when the editor we should use is required.
        /// </summary>
        /// <returns>A new instance of the editor we will use.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The ProgressBarEditor property casts this.Editor, so this method must keep returning
            // a ProgressBarEditor.
            return this.CreateEditorInternal();
        }

        #endregion //CreateEditor
        
        #region CreateOwner
        /// <summary>
        /// Called when we need a new instance of the owner we should use.
        /// </summary>
        /// <returns></returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            return new UltraProgressBarEditorColumn.ColumnOwner(this);
        }

        #endregion // CreateOwner

        #region FormattedValueType
        /// <summary>
        /// Returns the internalValueType for the column.
        /// </summary>
		internal protected override System.Type FormattedValueType
        {
            get
            {
                // Cells format to object, so the raw value reaches the editor and the owner's "P0"
                // format applies.
                return typeof(object);
            }
        }
        #endregion //FormattedValueType

        #region InitializeFrom method
        /// <summary>
        /// Initializes properties from another <see cref="UltraColumnBase"/> derived object
        /// </summary>
        /// <param name="source"></param>
        protected override void InitializeFrom(UltraColumnBase source)
        {
            // The base settings are copied first; a source of another column type stops after
            // that.
            base.InitializeFrom(source);

            UltraProgressBarEditorColumn otherProgressBarColumn = source as UltraProgressBarEditorColumn;

            if (otherProgressBarColumn == null)
            {
                return;
            }

            // A set source appearance is cloned so the columns do not share one object; otherwise
            // this column's appearance is reset.
            if (otherProgressBarColumn.HasFillAppearance)
                this.FillAppearance = otherProgressBarColumn.FillAppearance.Clone() as AppearanceBase;
            else if (this.HasFillAppearance)
                this.ResetFillAppearance();

            // Maximum is copied before Minimum. If the new minimum is above the old maximum, the
            // editor may reject or clamp the values depending on how it checks ranges.
            this.Maximum = otherProgressBarColumn.Maximum;
            this.Minimum = otherProgressBarColumn.Minimum;
            // The field is assigned directly, which skips the enum check and the redraw done by
            // the setter.
            this.orientation = otherProgressBarColumn.orientation;
            // The source's settings are cloned and appended to the current ones, so any settings
            // already in this column are kept.
            this.PercentSettings.CloneAndAppendContents(otherProgressBarColumn.PercentSettings);
            this.SegmentWidth = otherProgressBarColumn.SegmentWidth;
            this.Style = otherProgressBarColumn.Style;
            this.TextVisible = otherProgressBarColumn.TextVisible;
        }
        #endregion //InitializeFrom method

        #region AppearanceResolve method

        /// <summary>
        /// This method is called when resolving the appearance for this column/row.
        /// </summary>
        /// <param name="ownerContext">The owner context, which is the cell being resolved</param>
        /// <param name="appearance">The current appearance data to update</param>
        /// <param name="requestedProps">The flags indicating which values we need to resolve</param>
        /// <param name="area">The area currently being resolved</param>
        /// <param name="hotTracking">True if the thing is currently being hot-tracked</param>
        /// <param name="customArea">The custom area, if applicable</param>
        /// <param name="phase">The phase corresponding to the request</param>
        protected internal override void ResolveAppearancePhase(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, UltraColumnBase.AppearancePhase phase)
        {
            // The fill area uses the progress bar's own fill rules for this cell's element. The
            // base then still fills any props that remain requested.
            if (area == EmbeddableEditorArea.Fill)
            {
                // ownerContext is expected to be a cell; for any other context the cell is null
                // when the element is looked up.
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                Infragistics.Win.UltraWinProgressBar.ProgressBarEmbeddableUIElement progressBarElement = this.GetElementFromCell(cell) as Infragistics.Win.UltraWinProgressBar.ProgressBarEmbeddableUIElement;
                UltraProgressBar.ResolveFillAppearance(progressBarElement, ref appearance, ref requestedProps);
            }

            base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
        }
        #endregion //AppearanceResolve method

        #region Private Methods

        #region CreateEditorInternal

        
        private ProgressBarEditor CreateEditorInternal()
        {
            ProgressBarEditor editor = new ProgressBarEditor(this.Owner);

            return editor;
        }

        #endregion //CreateEditorInternal
        #endregion //Private Methods

			#endregion // Methods

        #region Properties

        #region Public Properties

        #region FillAppearance

        /// <summary>
        /// Determines the color filling the rectangle to the left of the text.
        /// </summary>
        /// <seealso cref="HasFillAppearance"/>
        /// <seealso cref="ShouldSerializeFillAppearance"/>
        /// <seealso cref="ResetFillAppearance"/>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_FillAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase FillAppearance
        {
            get
            {
                // The editor draws from its own fill appearance; the setter also records the
                // value in the column's holder.
                return this.ProgressBarEditor.FillAppearance;
            }
            set
            {
                if (this.fillAppearanceHolder == null)
                    this.fillAppearanceHolder = new AppearanceHolder();

                this.fillAppearanceHolder.Appearance = value;
                this.ProgressBarEditor.FillAppearance = value;
            }
        }

        /// <summary>
        /// Returns true if FillAppearance has been set.
        /// </summary>
        /// <seealso cref="FillAppearance"/>
        /// <seealso cref="ShouldSerializeFillAppearance"/>
        /// <seealso cref="ResetFillAppearance"/>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool HasFillAppearance => this.fillAppearanceHolder != null && this.fillAppearanceHolder.HasAppearance;

        /// <summary>
        /// Determines if the contents of the FillAppearance should be persisted
        /// </summary>
        /// <returns>True if the Appearance has been changed from the default value</returns>
        /// <seealso cref="FillAppearance"/>
        /// <seealso cref="HasFillAppearance"/>
        /// <seealso cref="ResetFillAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeFillAppearance()
        {
            return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets FillAppearance to its default value.
        /// </summary>
        /// <seealso cref="FillAppearance"/>
        /// <seealso cref="ShouldSerializeFillAppearance"/>
        /// <seealso cref="HasFillAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFillAppearance()
        {
            if (this.HasFillAppearance)
            {
                this.fillAppearanceHolder.Reset();
                this.ProgressBarEditor.FillAppearance = null;
            }
        }
        #endregion //FillAppearance

        #region Maximum

        /// <summary>
        /// Indicates the upper range of the bar.
        /// </summary>
        /// <seealso cref="Minimum"/>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Maximum")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(100)]
        [RefreshProperties(RefreshProperties.All)]
        public int Maximum
        {
            get
            {
                return this.ProgressBarEditor.Maximum;
            }
            set
            {
                // Setting the current value does nothing; the editor is only written when the
                // value changes.
                if (this.Maximum == value)
                    return;

                this.ProgressBarEditor.Maximum = value;
            }
        }
        #endregion //Maximum
        
        #region Minimum

        /// <summary>
        /// Indicates the lower range of the bar.
        /// </summary>
		/// <seealso cref="Maximum"/>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Minimum")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.All)]
        public int Minimum
        {
            get
            {
                return this.ProgressBarEditor.Minimum;
            }
            set
            {
                if (this.Minimum == value)
                    return;

                this.ProgressBarEditor.Minimum = value;
            }
        }
        #endregion //Minimum

        #region Orientation


        /// <summary>
        /// Orientation of the bar.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Orientation")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get
            {
                return this.orientation;
            }
            set
            {
                if (value == this.orientation)
                    return;

                // Checked after the equality test, so an undefined value throws
                // InvalidEnumArgumentException only when it actually differs from the current one.
                if (!Enum.IsDefined(typeof(Orientation), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(Orientation));

                this.orientation = value;
                // Cells are redrawn, since the owner reports the orientation to the editor only
                // when asked.
                this.SafeDirtyChildElements();
            }
        }
        #endregion //Orientation
        
        #region PercentSettings
        /// <summary>
        /// Indicates the collection of percent settings which specifies the colors to be applied 
        /// for given percent ranges.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_PercentSettings")]
        [LocalizedCategory("LC_Appearance")]
        public PercentSettingsCollection PercentSettings
        {
            get
            {
                return this.ProgressBarEditor.PercentSettings;
            }
        }

        /// <summary>
        /// Returns true if we should persist the percent settings
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializePercentSettings()
        {
            // An empty collection is not persisted and is already in its reset state.
            return this.PercentSettings.Count > 0;
        }

        /// <summary>
        /// Resets the percent settings
        /// </summary>
        public void ResetPercentSettings()
        {
            if (this.ShouldSerializePercentSettings())
                this.PercentSettings.Clear();
        }
        #endregion //PercentSettings

        #region SegmentWidth

        /// <summary>
        /// Indicates the width of a single segment when in block or continuous mode.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_SegmentWidth")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(-1)]
        public int SegmentWidth
        {
            get
            {
                return this.ProgressBarEditor.SegmentWidth;
            }
            set
            {
                if (this.SegmentWidth == value)
                    return;

                this.ProgressBarEditor.SegmentWidth = value;
            }
        }
        #endregion //SegmentWidth

        #region Style

        /// <summary>
        /// Determines the style of the ProgressBar.
        /// </summary>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Style")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ProgressBarStyle.Default)]
        public ProgressBarStyle Style
        {
            get
            {
                return this.ProgressBarEditor.Style;
            }
            set
            {
                if (value == this.Style)
                    return;

                // Any undefined style value throws before it reaches the editor.
                if (!Enum.IsDefined(typeof(ProgressBarStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ProgressBarStyle));

                this.ProgressBarEditor.Style = value;
            }
        }
        #endregion //Style
        
        #region TextVisible

        /// <summary>
        /// Determines whether the text should be displayed in the ProgressBar.
        /// </summary>
		/// <remarks>
		/// <p class="body">The text is shown only if this property is set to True.</p>
		/// </remarks>
        [LocalizedDescription("LD_UltraProgressBarEditorColumn_P_TextVisible")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool TextVisible
        {
            get
            {
                // TextVisible maps to the editor's LabelVisible.
                return this.ProgressBarEditor.LabelVisible;
            }
            set
            {
                if (this.TextVisible == value)
                    return;

                this.ProgressBarEditor.LabelVisible = value;
            }
        }
        #endregion //TextVisible

        #endregion //Public Properties

        #region Private properties
        private ProgressBarEditor ProgressBarEditor
        {
            get
            {
                // Null if the editor is not a ProgressBarEditor; every property on the column
                // depends on this.
                return this.Editor as ProgressBarEditor;
            }
        }
        #endregion //Private properties

        #endregion //Properties

        #region ColumnOwner Class

        /// <summary>
        /// This subclass of UltraColumnBase.ColumnOwner
        /// is used to provide overrides to base class' functionality. 
        /// </summary>
        internal protected class ColumnOwner : UltraColumnBase.ColumnOwner
        {
            #region Constructor
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="column">The UltraDataGridViewColumn.</param>
            public ColumnOwner(UltraProgressBarEditorColumn column)
                :
                base(column)
            {
            }
            #endregion //Constructor

            #region UltraProgressBarEditorColumn
            /// <summary>
            /// Returns the cached UltraProgressBarEditorColumn.
            /// </summary>
            private UltraProgressBarEditorColumn UltraProgressBarEditorColumn
            {
                get
                {
                    return this.Column as UltraProgressBarEditorColumn;
                }
            }
            #endregion //UltraProgressBarEditorColumn

            #region GetFormatInfo
            /// <summary>
            /// Returns the format and format provider info.
            /// </summary>
            /// <param name="ownerContext">The ownerContext.</param>
            /// <param name="format">The format string.</param>
            /// <param name="provider">The provider of the given format.</param>
            public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
            {
                // This assumes ownerContext is a cell; any other context throws a
                // NullReferenceException on InheritedStyle.
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;

                // With no format on the cell style, "P0" shows a whole-number percent; for example
                // a fraction of 0.25 shows as "25 %", depending on culture.
                if (string.IsNullOrEmpty(cell.InheritedStyle.Format))
                {
                    format = "P0";
                }
                else
                    format = cell.InheritedStyle.Format;

                // The style's provider is always used, even when the default format is applied.
                provider = cell.InheritedStyle.FormatProvider;
            }
            #endregion //GetFormatInfo

            #region IsVertical
            /// <summary>
            /// Returns a value indicating orienation.
            /// </summary>
            /// <param name="ownerContext"></param>
            /// <returns>True if the orientation is vertical.</returns>
            public override bool IsVertical(object ownerContext)
            {
                return this.UltraProgressBarEditorColumn.Orientation == Orientation.Vertical;
            }
            #endregion //IsVertical
        }
        #endregion //ColumnOwner Class
    }
}
