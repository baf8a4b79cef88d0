using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Root element of the bar: holds the border, an unfilled text layer and a fill element on top
	/// that repeats the text inside the filled area.
	/// </summary>
	public class ProgressBarUIElement : UIElement
	{
        private IProgressBarInfo progressInfo;

		#region TextElement
		private TextUIElement textElement;
		#endregion //TextElement    
    
        #region FillElement
        private ProgressBarFillUIElement	fillElement;
        #endregion //FillElement

        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ProgressBarUIElement object. 
        /// </summary>
        /// <param name="parent">UIElement that is to serve as the parent of this element.</param>
        /// <param name="info">Provides access to the properties of this element through the IProgressBarInfo interface.</param>
        /// <exception cref="ArgumentNullException">Info can not be null</exception>
        public ProgressBarUIElement(UIElement parent, IProgressBarInfo info) : 
            base(parent)
        {
            // make sure a bar info object has been specified
            // 
            if (info == null)
                throw new System.ArgumentNullException();

            // save the bar info reference
            // 
            this.progressInfo = info;
        }
		#endregion //Constructor    
		#region Base Class Overrides

		#region ProgressInfo

		/// <summary>
		/// Returns the IProgressBarInfo reference
		/// </summary>
		protected internal IProgressBarInfo ProgressInfo
		{
			get
			{
				return progressInfo;
			}
		}
		#endregion //ProgressInfo


		#region UIRole

		/// <summary>
		/// Gets the UIRole for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				if (this.ProgressInfo == null)
					return null;

				return this.ProgressInfo.UIRole;
			}
		}

			#endregion //UIRole

        #endregion Base Class Overrides

        #region ProgressBarUIElement
        #region Text

        /// <summary>
        /// Gets the text of the progress bar.
        /// </summary>
        public string Text
        {
            get
            {
				return this.TextElement.Text;
            }
        }

        #endregion //Text

        #region Percent
        /// <summary>
        /// Returns percent complete as an integer value.
        /// </summary>
        public int Percent
        {
            get
            {
                IProgressBarInfo progressInfo = this.ProgressInfo;

                if (progressInfo == null)
                    return 0;

                decimal div = (decimal)(progressInfo.Maximum - progressInfo.Minimum);
                // A zero range yields 0 instead of dividing by zero. The result is truncated; e.g.
                // min 0, max 3, value 2 gives 66.
                decimal percent = div == 0 ? 0 : (decimal)(progressInfo.Value - progressInfo.Minimum) / div;
                int retVal = (int)(percent * 100);

                return retVal;
            }
        }
        #endregion Percent
        #region TextElement
		
        private TextUIElement TextElement
		{
			get
			{
				if(this.textElement == null)
				{
					this.textElement = new TextUIElement(this, string.Empty);
				}
				return this.textElement;
			}
		}

		#endregion //TextElement

        #region FillElement
        private ProgressBarFillUIElement FillElement
        {
            get
            {
                if (this.fillElement == null)
                {
                    this.fillElement = new ProgressBarFillUIElement(this);
                }

                return this.fillElement;
            }
        }
        #endregion //FillElement

		#region SubObjectPropChangeHandler

		private Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

        #region Initialize

        /// <summary>
        /// Intializes the look of the element.
        /// </summary>
        /// <param name="progressInfo">A reference to an IProgressBarInfo object</param>
        /// <exception cref="ArgumentNullException"><b>progressInfo </b> parameter is null.</exception>
        public void Initialize(IProgressBarInfo progressInfo)
        {
            // make sure a bar info object has been specified
            // 
            if (progressInfo == null)
                throw new System.ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_147"));

            // save a reference to the info interface
            // 
            this.progressInfo = progressInfo;
        }
        #endregion Initialize

		#region OnSubObjectPropChange

		private void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			this.DirtyChildElements( );
		}

		#endregion // OnSubObjectPropChange
        #endregion //ProgressBarUIElement
        
        private void InitializeText()
        {
			// The formatted label is kept here; the fill element copies it from Text, so this has
			// to run in InitAppearance before the fill's InitAppearance.
			string textString = UltraProgressBar.FormatText( this.ProgressInfo, null );

            // If text is different update it
            if (string.Compare(textString, this.TextElement.Text, false, System.Globalization.CultureInfo.CurrentCulture) != 0)
                this.TextElement.Text = textString;
        }

        /// <summary>
        /// Initializes the appearance of the element
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			bool isTextHAlignRequested = (requestedProps & AppearancePropFlags.TextHAlign) != 0;
			bool isTextVAlignRequested = (requestedProps & AppearancePropFlags.TextVAlign) != 0;

            if (this.ProgressInfo != null)
                this.ProgressInfo.ResolveAppearance(ref appearance, ref requestedProps);

			// Only need to do it if the values were requested
			if (isTextHAlignRequested)
                this.TextElement.TextHAlign = appearance.TextHAlign;

			if (isTextVAlignRequested)
			    this.TextElement.TextVAlign = appearance.TextVAlign;

			this.InitializeText();

			bool vertical = this.ProgressInfo.Orientation == System.Windows.Forms.Orientation.Vertical;
			if( this.TextElement.Vertical != vertical )
				this.TextElement.Vertical = vertical;

			if( this.TextElement.Rotated != vertical )
				this.TextElement.Rotated = vertical;
        }

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle textRect = this.RectInsideBorders;
			this.TextElement.Rect = textRect;
			this.ChildElements.Add(this.TextElement);

            // The fill element is added after the text so it draws on top, covering the filled
            // part with its own copy of the text.
            this.FillElement.Rect = textRect;
            this.ChildElements.Add(this.FillElement);
		}

        /// <summary>
        /// Draws themed border for progress bar. Method
        /// </summary>
        /// <param name="drawParams"></param>
		/// <returns></returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // Draws only the border; the fill element draws the fill through its own DrawTheme.
            return XPThemes.ProgressBar.DrawProgressBarBorder(this.ProgressInfo.Orientation, ref drawParams, this.Rect, drawParams.InvalidRect);
        }

		/// <summary>
		/// Gets the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.ProgressInfo.BorderStyle;
			}		
		}

		/// <summary>
		/// Draws the back color
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor( ref drawParams );
		}
	}
}
