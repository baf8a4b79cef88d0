using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinProgressBar
{
    #region CLASS:  ProgressBarControlUiElement

    /// <summary>
    /// The Ui element for the UltraProgressBar control.
    /// <seealso cref="EmbeddableUIElementBase"/>
    /// <seealso cref="ProgressBarEmbeddableUIElement"/>
    /// </summary>
    public class ProgressBarControlUIElement : ControlUIElementBase
    {
        ProgressBarEmbeddableUIElement progressBarElement;

        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarControlUIElement"/> class.
        /// </summary>
        /// <param name="progress">The <see cref="UltraProgressBar"/> associated with this the ui element.</param>
        public ProgressBarControlUIElement(UltraProgressBar progress)
            : base(progress, progress)
        {

        }
        #endregion //CTOR

        #region Properties

        #region UltraProgressBar

        /// <summary>
        /// Returns the associated UltraProgressBar.
        /// </summary>
        [Browsable(false)]
        public UltraProgressBar UltraProgressBar
        {
            get { return (UltraProgressBar)this.Control; }
        }
        #endregion //UltraProgressBar

        #region ProgressBarElement

        private ProgressBarEmbeddableUIElement ProgressBarElement
        {
            get
            {
                if (this.progressBarElement == null)
                {
                    // Created once and reused. It passes a null owner context and no edit
                    // elements, and it draws outer borders itself.
                    this.progressBarElement = new ProgressBarEmbeddableUIElement(this,
                        this.UltraProgressBar.ProgressBarOwner, this.UltraProgressBar.ProgressEditor, null,
                        false, false, true, false);
                }

                return this.progressBarElement;
            }
        }

        #endregion //ProgressBarElement
        #endregion //Properties

        #region Base Class Overrides

        #region PositionChildElements
        /// <summary>
        /// Method responsible for positioning child elements of this element
        /// </summary>
        protected override void PositionChildElements()
        {
            // Children are rebuilt on every layout pass; the same cached element is resized to fit
            // inside the borders.
            this.ChildElements.Clear();

            UIElement le = this.ProgressBarElement;
            le.Rect = this.RectInsideBorders;

            this.ChildElements.Add(le);
        }
        #endregion //PositionChildElements

		#region UIRole

		/// <summary>
        /// Returns the <see cref="UIRole"/> for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get 
            { 
                return this.UltraProgressBar.ComponentRole.GetRole((int)ControlUIRole.Control);
            }
		}

		#endregion //UIRole
        #endregion //Base Class Overrides 
		
        #region RightToLeft

		/// <summary>
		/// Returns the RightToLeft enum associated with the owner control.
		/// </summary>
        public override System.Windows.Forms.RightToLeft RightToLeft
        {
            get { return this.Control.RightToLeft; }
        }
        #endregion        
    }
    #endregion // CLASS:  ProgressBarControlUiElement

    #region CLASS:  ProgressBarEmbeddableUIElement

    /// <summary>
    /// Embeddable UI element for the UltraProgressBar.
    /// <seealso cref="EmbeddableUIElementBase"/>
    /// <seealso cref="ProgressBarControlUIElement"/>
    /// </summary>
    public class ProgressBarEmbeddableUIElement : EmbeddableUIElementBase, IProgressBarInfoEx
    {
        private ProgressBarUIElement progressElement;
        private ProgressBarEditor.ProgressEditorInfo progressInfo;

        #region CTOR
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarEmbeddableUIElement"/> class.
        /// </summary>
        /// <param name="parentElement">The associated parent element for this item.</param>
        /// <param name="owner">The associated owner for this item.</param>
        /// <param name="editor">The associated editor for this item.</param>
        /// <param name="ownerContext">User defined owner context. </param>
        /// <param name="includeEditElements">Indicates whether the edit elements are included.</param>
        /// <param name="reserveSpaceForEditElements">Indicates whether space is reserved for the edit elements.</param>
        /// <param name="drawOuterBorders">Indicates whether the element draws its outer borders.</param>
        /// <param name="isToolTip">Indicates whether the element is a ToolTip.</param>
        public ProgressBarEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner,
            EmbeddableEditorBase editor, Object ownerContext,
            bool includeEditElements, bool reserveSpaceForEditElements,
            bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {

        }
        #endregion //CTOR

        #region ProgressNotifier
        private IProgressBarInfoEx ProgressInfo
        {
            get
            {
                // The cached info is rebuilt whenever the owner, the owner context or the editor
                // changes, so it never answers for a stale owner.
                if (this.progressInfo == null ||
                    this.progressInfo.OwnerContext != this.OwnerContext ||
                    this.progressInfo.Owner != this.Owner ||
                    this.progressInfo.Editor != this.Editor)
                {
                    this.progressInfo = new ProgressBarEditor.ProgressEditorInfo(this.Owner,
                        this.OwnerContext, this.Editor, null);
                }

                return this.progressInfo;
            }
        }
        #endregion //ProgressNotifier
      
        #region IProgressBarInfo Members

        int IProgressBarInfo.SegmentWidth
        {
            get { return this.ProgressInfo.SegmentWidth; }
        }

        IFormatProvider IProgressBarInfo.FormatInfo
        {
            get { return this.ProgressInfo.FormatInfo; }
        }

        AppearanceBase IProgressBarInfo.Appearance
        {
            // No base appearance is supplied here; appearance is obtained through
            // ResolveAppearance instead.
            get { return null; }
        }

        AppearanceBase IProgressBarInfo.FillAppearance
        {
            get { return this.ProgressInfo.FillAppearance; }
        }

        private static int ConvertObjectToInt(object value)
        {
            // Null and DBNull both map to 0.
            if (value == null ||
                Convert.IsDBNull(value))
            {
                return 0;
            }

            if (value is Int32)
                return (int)value;

            try
            {
                // The direct cast below succeeds only for a boxed decimal; any other type throws
                // and falls through to the type converter.
                if (value is IConvertible)
                    return Convert.ToInt32(value);

                decimal dec = (decimal) value;
                return Decimal.ToInt32(dec);
            }
            catch { }

            // Added type converter fall back.
            //
            try
            {
                TypeConverter conv = TypeDescriptor.GetConverter(typeof(Int32));
                // Last resort: any value that cannot be converted yields 0 instead of an
                // exception.
                return (int)conv.ConvertFrom(value);
            }
            catch { return 0; }

        }

        int IProgressBarInfo.Minimum
        {
            get { return this.ProgressInfo.Minimum; }
        }

        int IProgressBarInfo.Maximum
        {
            get { return this.ProgressInfo.Maximum; }
        }

        int IProgressBarInfo.Value
        {
            get
            {
                object val = null;
                IFormatProvider provider = ProgressBarEditor.ProgressEditorInfo.GetFormatProvider(this.Owner, this.OwnerContext);

                if (this.Owner != null)
                {
                    // The value is read through the editor's data filter in the owner-to-editor
                    // direction. With no owner, val stays null and is passed to the converter.
                    val=this.Editor.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor,
                        this.Owner, this.OwnerContext);
                    
                }
                
                return ProgressBarEditor.ProgressEditorInfo.ConvertObjectToInt(val, provider);
                
            }
        }

        string IProgressBarInfo.Label
        {
            get { return this.ProgressInfo.Label; }
        }

        string IProgressBarInfo.PercentFormat
        {
            get { return this.ProgressInfo.PercentFormat; }
        }
        
        bool IProgressBarInfo.ShowLabel
        {
            get { return this.ProgressInfo.ShowLabel; }
        }

        Orientation IProgressBarInfo.Orientation
        {
            get { return this.ProgressInfo.Orientation; }
        }

        UIElementBorderStyle IProgressBarInfo.BorderStyle
        {
            get 
            {
                UIElementBorderStyle border;
                // Outer borders are drawn only when this element was asked to draw them and the
                // owner supplies a style; otherwise None is used.
                return this.DrawOuterBorders &&
                    this.Owner != null &&
                    this.Owner.GetBorderStyle(this.OwnerContext, out border)
                    ? border : UIElementBorderStyle.None;
            }
        }

        void IProgressBarInfo.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ProgressInfo.ResolveAppearance(ref appearance, ref requestedProps);
        }

        void IProgressBarInfo.ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ProgressInfo.ResolveFillAppearance(ref appearance, ref requestedProps);
        }
 
        Infragistics.Win.UltraWinProgressBar.PercentSettingsCollection IProgressBarInfoEx.PercentSettings
        {
            get { return this.ProgressInfo.PercentSettings; }
        }

        ProgressBarStyle IProgressBarInfo.Style
        {
            get
            {
                return this.ProgressInfo.Style;
            }
        }

        UIRole IProgressBarInfo.UIRole
        {
            get { return this.ProgressInfo.UIRole; }
        }

        UIRole IProgressBarInfo.UIRoleFillArea
        {
            get { return this.ProgressInfo.UIRoleFillArea; }
        }

        ResolutionOrder IProgressBarInfo.ResolutionOrder
        {
            get { return this.ProgressInfo.ResolutionOrder; }
        }

        #endregion

        #region ProgressElement

        /// <summary>
        /// Returns the associated progress element.
        /// </summary>
        private ProgressBarUIElement ProgressElement
        {
            get
            {
                // A disposed child is replaced, so the element is recreated after disposal instead
                // of being reused.
                if (this.progressElement == null ||
                    this.progressElement.Disposed)
                {
                    this.progressElement = new ProgressBarUIElement(this, this);
                }

                return this.progressElement;
            }
        }
        #endregion //ProgressElement

        #region PositionChildElements
        /// <summary>
        /// Positions the progress bar element.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

            Rectangle content = this.RectInsideBorders;

            this.ProgressElement.Rect = content;
            this.ChildElements.Add(this.ProgressElement);
        }
        #endregion //PositionChildElements

        #region DrawsFocusRect
        /// <summary>
        /// Returns a boolean value indicating whether the element draws a focus rect.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                // A focus rectangle is drawn only when an owner exists and reports focus.
                return this.Owner != null && this.Owner.ShouldDrawFocus(this.OwnerContext);
            }
        }
        #endregion //DrawsFocusRect
    }
    #endregion // CLASS:  ProgressBarEmbeddableUIElement

    #region CLASS:  ProgressBarEmbeddableOwner

    /// <summary>
    /// Defines the embeddable owner for the UltraProgressBar
    /// </summary>
    public class ProgressBarEmbeddableOwner : EmbeddableEditorOwnerBase
    {
        private UltraProgressBar progressBar;

        /// <summary>
        /// Initializes a new instance of <see cref="ProgressBarEmbeddableOwner"/> class.
        /// </summary>
        /// <param name="progressBar">The <see cref="UltraProgressBar"/> with which this owner is associated with.</param>
        public ProgressBarEmbeddableOwner(UltraProgressBar progressBar)
        {
            // Every override dereferences the progress bar, so a null is rejected up front.
            if (progressBar == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_146"));

            this.progressBar = progressBar;
        }
        
        #region Overrides

        #region XPlatformApproved

        /// <summary>
        /// Gets the maximum value that the progress bar can display.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The maximum value that the progress bar can display.</returns>
        public override object GetMaxValue(object ownerContext)
        {
            return this.progressBar.Maximum;
        }

        /// <summary>
        /// Gets the minimum value that the progress bar can display.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The minimum value that the progress bar can display.</returns>
        public override object GetMinValue(object ownerContext)
        {
            return this.progressBar.Minimum;
        }

        /// <summary>
        /// Gets whether the progress bar is operating in design time.
        /// </summary>
        public override bool DesignMode
        {
            get { return this.progressBar.IsDesignMode; }
        }

        #endregion //XPlatformApproved

        #region GetControl

        /// <summary>
        /// Gets the control to which the progress bar is embedded.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The control to which the progress bar is embedded.</returns>
        public override Control GetControl(object ownerContext)
        {
            return this.progressBar;
        }

        #endregion //GetControl

        #region GetDataType

        /// <summary>
        /// Returns the data type that is used by the owner to represent a value
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The type of the value that is currently used by progress bar</returns>
        public override Type GetDataType(object ownerContext)
        {
            // Values are always exchanged as int, which matches the integer Minimum, Maximum and
            // Value of the bar.
            return typeof(int);
        }

        #endregion //GetDataType

        #region GetFormatInfo

        /// <summary>
        /// Gets the format and format provider that should be used when displaying data in the editor.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="format">The format.</param>
        /// <param name="provider">The format provider.</param>
        public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
        {
            format = this.progressBar.PercentFormat;
            provider = this.progressBar.FormatInfo;
        }

        #endregion //GetFormatInfo

        #region GetValue

        /// <summary>
        /// Gets the progress value.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The progress value.</returns>
        public override object GetValue(object ownerContext)
        {
            return this.progressBar.Value;
        }

        #endregion //GetValue

        #region IsEnabled

        /// <summary>
        /// Returns a boolean value indicating whether the owner's specified visual element is enabled.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>Returns a boolean value indicating whether the owner's specified visual element is enabled</returns>
        public override bool IsEnabled(object ownerContext)
        {
            return this.progressBar.Enabled;
        }

        #endregion //IsEnabled

        #region IsVertical

        /// <summary>
        /// Returns a boolean value indicating whether the progress bar is displayed vertically.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>True if the progress bar is displayed vertically.</returns>
        public override bool IsVertical(object ownerContext)
        {
            return this.progressBar.Orientation == Orientation.Vertical;
        }

        #endregion //IsVertical

        #region IsNullable

        /// <summary>
        /// Returns a boolean indicating whether the progress bar displays a null value.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>Always false.</returns>
        public override bool IsNullable(object ownerContext)
        {
            // The bar never shows a null state; a null value is converted to 0 on the element
            // side.
            return false;
        }

        #endregion //IsNullable

        #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance for the progress bar.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="appearance">The AppearanceData to use.</param>
        /// <param name="requestedProps">The requested AppearanceProperties.</param>
        /// <param name="area">The area to resolve the appearance for.</param>
        /// <param name="hotTracking">True if the element is in hot tracking state.</param>
        /// <param name="customArea">The custom area.</param>
        /// <returns>True if appearance was resolved and should not be resolved by the element itself.</returns>
        public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
            EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            // Only the Editor area is resolved here. For it, true is returned so the element does
            // not resolve the same properties again; other areas return false and fall back to the
            // element.
            if (area == EmbeddableEditorArea.Editor)
            {
                ComponentRole role = this.progressBar.ComponentRole;
                UIRole progressRole = role.GetRole((int)ControlUIRole.Control);
                ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(role);

                // The resolution order decides whether the style's Normal-state role goes before
                // the control's own settings, after them, or both. Properties that are already
                // resolved are not overwritten by later steps.
                if (order.UseStyleBefore)
                    progressRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                if (order.UseControlInfo)
                    UltraProgressBar.ResolveAppearance(this.progressBar,
                        ref appearance, ref requestedProps, false);

                if (order.UseStyleAfter)
                    progressRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                return true;
            }

            return false;
        }

        #endregion //ResolveAppearance

        #region ShouldDrawFocus

        /// <summary>
        /// Overriden. Returns a boolean indicating whether the editor the focus rectangle should be displayed.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>True if the editor should display a focus indicator</returns>
        /// <remarks>
        /// <para class="body">Returns true if the control has focus.</para>
        /// </remarks>
        public override bool ShouldDrawFocus(object ownerContext)
        {
            return this.progressBar.Focused;
        }
        #endregion //ShouldDrawFocus

        #region GetBorderStyle

        /// <summary>
        /// Returns the border style to be used around the progress bar.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="borderStyle">The border style.</param>
        /// <returns>True if the progress bar should draw a border otherwise false</returns>
        public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
        {
            borderStyle = this.progressBar.BorderStyleResolved;

            // Always reports a style, so the embeddable element draws borders whenever it was
            // created to draw outer borders.
            return true;
        }
        #endregion //GetBorderStyle

        #region GetEditor
        /// <summary>
        /// Returns the embeddable progress bar.
        /// </summary>
        /// <param name="ownerContext">The owner context (ignored).</param>
        /// <returns>The progress bar's embeddable editor.</returns>
        public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            return this.progressBar.ProgressEditor;
        }
        #endregion //GetEditor

        #region GetEditorElement

        /// <summary>
        /// Returns the progress bar's associated element, if one is found.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The embeddable element of the progress bar, or null if none is found.</returns>
        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            UIElement mainElement = ((IUltraControlElement)this.progressBar).MainUIElement;

            if (mainElement == null)
                return null;

            // Returns the first embeddable descendant of the main element, or null when there is
            // no main element or no such descendant.
            return mainElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
        }
        #endregion //GetEditorElement

        #region GetComponentRole

        /// <summary>
        /// Returns the component role to be used
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The component role of the progress bar.</returns>
        public override Infragistics.Win.AppStyling.ComponentRole GetComponentRole(object ownerContext)
        {
            return this.progressBar.ComponentRole;
        }
        #endregion //GetComponentRole 

        #endregion //Overrides
    }
    #endregion // CLASS:  ProgressBarEmbeddableOwner

}
