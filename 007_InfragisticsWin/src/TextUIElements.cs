using System;

using Infragistics.Shared;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Reflection;
using Infragistics.Win.UltraWinScrollBar;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
    #region TextProviderBase

    /// <summary>
    /// Base class for IUIElementTextProvider implementations that require IUIElementProvider overrides.
    /// </summary>
    public abstract class TextProviderBase : IUIElementTextProvider, IUIElementProvider
    {
        private UIElement element;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element">The element whose parent supplies the default cursor.</param>
        protected TextProviderBase(UIElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Retrieves the border style to be used when drawing the border of an element. Overridding this method requires IUIElementProvider overrides for RenderBorders, BorderFill, BorderColors, AppearanceBorderColors, and AppearanceBorderColor.
        /// </summary>
        /// <param name="element">The element whose info is being obtained.</param>
        /// <returns>Returns the designated border style of the element.</returns>
        public virtual UIElementBorderStyle GetBorderStyle(UIElement element)
        {
            return UIElementBorderStyle.None;
        }

        /// <summary>
        /// Retrieves the sides of the border that are to be drawn. Overridding this method requires IUIElementProvider overrides for RenderBorders, BorderFill, BorderColors, AppearanceBorderColors, and AppearanceBorderColor.
        /// </summary>
        /// <param name="element">The element whose info is being obtained.</param>
        /// <returns>Returns the enabled sides of the border, which are to be drawn.</returns>
        public virtual Border3DSide GetBorderSides(UIElement element)
        {
            return default(Border3DSide);
        }

        /// <summary>
        /// Retrieves a handle to the mouse cursor of the designated element. By default, the mouse cursor for the passed in element is that of its parent.
        /// </summary>
        /// <param name="element">The element whose info is being obtained.</param>
        /// <returns>Returns a handle to the desired mouse cursor.</returns>
        public virtual Cursor GetCursor(UIElement element)
        {
            // The cursor comes from the parent of the element passed to the constructor, not from
            // the element argument; a null constructor element or a parentless element throws
            // here.
            return this.element.Parent.Cursor;
        }

        /// <summary>
        /// Allows for the custom resolution of the specified UIElement's appearance properties.
        /// </summary>
        /// <param name="element">The element whose info is being obtained.</param>
        /// <param name="appearance">Contains the appearance resolved so far.</param>
        /// <param name="requestedProps">Indicates which appearance properties still need to be resolved.</param>
        public virtual void InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }
        /// <summary>
        /// Indicates whether the text is to be multiline. Note: GetTextPadding, AdjustTextDisplayRect, WrapText, and HotkeyPrefix should be provided if MultiLine is overridden.
        /// </summary>
        /// <param name="element">The textual element whose info is being obtained.</param>
        /// <returns>Returns whether the specified text element is multiline.</returns>
        public virtual bool IsMultiLine(DependentTextUIElement element)
        {
            return false;
        }

        /// <summary>
        /// Retrieves the padding to be considered during drawing and resizing. This padding is added to the width and height of text painted within the element.
        /// </summary>
        /// <param name="element">The textual element whose info is being obtained.</param>
        /// <param name="padding">The object that is to contain the retrieved padding. </param>
        public virtual void GetTextPadding(DependentTextUIElement element, ref Size padding)
        {
        }

        /// <summary>
        /// Retrieves the adjusted display rect for the text in the element. This allows for any padding or adjustments to be taken into account.
        /// </summary>
        /// <param name="element">The textual element whose info is being obtained.</param>
        /// <param name="displayRect">The display rect, that will be adjusted before returning.</param>
        public virtual void AdjustTextDisplayRect(DependentTextUIElement element, ref Rectangle displayRect)
        {
        }

        /// <summary>
        /// Determines if the text is to be drawn vertically.
        /// </summary>
        /// <param name="element">The textual element whose info is being obtained.</param>
        /// <returns>Returns true if the text should be drawn vertically.</returns>
        public virtual bool IsVertical(DependentTextUIElement element)
        {
            return false;
        }

        /// <summary>
        /// Determines if the text is to be wrapped. This method is only called if the element is multiline.
        /// </summary>
        /// <param name="element">The textual element whose info is being obtained.</param>
        /// <returns>Returns true if the text is to be wrapped.</returns>
        public virtual bool WrapText(DependentTextUIElement element)
        {
            // By default wrapping follows multiline, so overriding IsMultiLine alone also turns
            // wrapping on.
            return this.IsMultiLine(element);
        }

        /// <summary>
        /// Retrieves the hotkey handling prefix to be used when drawing the text.
        /// </summary>
        /// <param name="element">The textual element whose info is being obtained.</param>
        /// <returns>Returns the hotkey handling prefix.</returns>
        public virtual HotkeyPrefix HotkeyPrefix(DependentTextUIElement element)
        {
            return System.Drawing.Text.HotkeyPrefix.None;
        }

        #region IUIElementTextProvider Members

        /// <summary>
        /// Retrieves the string to be displayed within the element. Only this method must be provided in implementation of IUIElementTextProvider.
        /// </summary>
        /// <param name="element">The textual element whose info is being obtained.</param>
        /// <returns>Returns the text to be displayed in the element.</returns>
        public abstract string GetText(DependentTextUIElement element);


        #endregion

    }

    #endregion // TextProviderBase


    #region TextUIElementBase
    /// <summary>
    /// Base UIElement class for classes that display text.
    /// </summary>
    public abstract class TextUIElementBase : UIElement
    {
        /// <summary>
        /// Accessible object for an element that displays text.
        /// </summary>
        public class TextElementAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// Ctor
            /// </summary>
            /// <param name="element">The text element.</param>
            /// <param name="defaultName">The default name.</param>
            /// <param name="defaultDescription">The default description.</param>
            public TextElementAccessibleObject(TextUIElementBase element, string defaultName, string defaultDescription)
                : base(element, defaultName, null)
            { }

            /// <summary>
            /// Ctor
            /// </summary>
            /// <param name="element">The text element.</param>
            /// <param name="defaultName">The default name.</param>
            public TextElementAccessibleObject(TextUIElementBase element, string defaultName)
                : this(element, defaultName, null)
            { }
            /// <summary>
            /// Ctor
            /// </summary>
            /// <param name="element">The text element.</param>
            public TextElementAccessibleObject(TextUIElementBase element)
                : this(element, null, null)
            { }

            /// <summary>
            /// Returns the role associated with this object.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get { return System.Windows.Forms.AccessibleRole.StaticText; }
            }

            /// <summary>
            /// Returns the state of the object.
            /// </summary>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    AccessibleStates state = base.State;

                    state |= System.Windows.Forms.AccessibleStates.ReadOnly;

                    return state;
                }
            }

            /// <summary>
            /// Returns or sets the name for this element.
            /// </summary>
            public override string Name
            {
                get
                {
                    string val = base.Name;

                    if (val != null)
                        return val;

                    return (this.UIElement as TextUIElementBase).Text;
                }
                set
                {
                    base.Name = value;
                }
            }
        }



        #region Private Variables
        private bool mouseDown;
		private bool mouseDownOverText;
		private Rectangle textArea;
		#endregion

		/// <summary>
		/// Retains the mouse buttons on which the element can receive the focus.
		/// </summary>
		private MouseButtons focusableMouseButtons = MouseButtons.Left | MouseButtons.Right | MouseButtons.Middle;

		/// <summary>
		/// Retains the text size as of the last time the text was drawn. This variable is used in implementation of the 
		/// <see cref="TextSize">TextSize</see> property.
		/// </summary>
		private Size textSize = Size.Empty;

		private float firstTabOffset = -1;

		private bool trackTextArea = true;
		private float[] tabStops;

		private bool trackCharactersRendered = false;

		private int		charactersRendered = 0;
		private bool	rotated = false;

		private bool toolTipEnabled = false;
		private static TextElemToolTipItem textElemToolTipItem;
		private TextOrientationInfo textOrientation = null;
		private bool shouldUseTypographicFormatString = false;

        /// <summary>      
        /// Occurs when the element is clicked.       
        /// </summary>
        public event UIElementEventHandler ElementClick = null;

        
        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The element's parent in the UIElement tree.</param>
		protected TextUIElementBase(UIElement parent) : base (parent)
		{
			if ( null == parent )
				throw new ArgumentNullException();
		}

		/// <summary>
		/// Determines if the background color is to be drawn.
		/// </summary>
		protected virtual bool DrawsBackColor
		{
			get { 
				return false; 
			}
		}

		/// <summary>
		/// Determines if the background image is to be drawn.
		/// </summary>
		protected virtual bool DrawsImageBackground
		{
			get { 
				return false; 
			}
		}

		#region DrawBackColor
		/// <summary>
		/// Draws the background color when <see cref="DrawsBackColor"/> returns true.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (this.DrawsBackColor)
				base.DrawBackColor(ref drawParams);
		}
		#endregion //DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Draws the background image when <see cref="DrawsImageBackground"/> returns true.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if (this.DrawsImageBackground)
				base.DrawImageBackground(ref drawParams);
		}
		#endregion //DrawImageBackground

		#region FocusableMouseButtons
		/// <summary>
		/// Gets or sets the mouse buttons on which the element can receive the focus.
		/// </summary>
		public MouseButtons FocusableMouseButtons
		{
			get
			{
				return this.focusableMouseButtons;
			}
			set
			{
				this.focusableMouseButtons = value;
			}
		}
		#endregion //FocusableMouseButtons

		#region Avert: Methods That Need Doc Review

		/// <summary>
		/// Called when the mouse down event occurs. This event indictates that the element has been clicked by the mouse.
		/// </summary>
		/// <param name="e">Describes the position of the mouse and the associated mouse buttons.</param>
		/// <param name="adjustableArea">Boolean indicating if the element should take into account the adjustableArea coordinates of the mouse.</param>
		/// <param name="captureMouseForElement">Element to capture any mouse events subsequent to the OnMouseDown event.</param>
		/// <returns>Returns true if the element handled the event. Typically, true is returned to prevent further mouse events to be made on the element.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// If the element's not enabled then we don't want it to handle the click
			// or do anything else.
			//
			if (this.Enabled == false)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// Left clicks take the normal focus and click path; only other buttons are captured
			// here when a click handler exists.
			if (e.Button == MouseButtons.Left)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			ControlUIElementBase ctrlElement = this.ControlElement;

			// Without a hosting control the event is reported as unhandled and no capture begins.
			if (null == ctrlElement || ctrlElement.Control == null)
				return false;

			if (this.ElementClick == null)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// From here the element owns the mouse until release or capture abort, and tracks
			// whether the pointer stays over the painted text.
			this.mouseDown = true;

			// textArea is the area cached at the last paint, so hit testing against it is only
			// meaningful after the element has been drawn.
			if (this.textArea.Contains(new Point(e.X, e.Y)))
				this.mouseDownOverText = true;
			else
			{
				mouseDownOverText = false;
			}

			captureMouseForElement = this;

			return true;
		}

		/// <summary>
		/// Called when the mouse move event occurs. This event indicates that the state of the mouse has changed.
		/// </summary>
		/// <param name="e">Describes the position and state of the mouse.</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			if (this.mouseDown)
			{
				if (this.textArea.Contains(new Point(e.X, e.Y)))
					this.mouseDownOverText = true;
				else
					this.mouseDownOverText = false;
			}
			else
				base.OnMouseMove(e);
		}

		/// <summary>
		/// Called when the mouse up event occurs. This event indicates that the element has been released by the mouse.
		/// </summary>
		/// <param name="e">Describes the position of the mouse and the associated mouse buttons.</param>
		/// <returns>Returns true if further mouse events are to be made on the element.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if (this.mouseDown)
			{
				// Releasing over the text reports unhandled so the normal click follows; releasing
				// off the text reports handled, which cancels the click.
				bool handled = !this.mouseDownOverText;

				// Flags are cleared before returning so a later move without a press falls back to
				// base handling.
				this.ResetCaptureFlags();

				return handled;
			}
			else
				return base.OnMouseUp(e);
		}

		/// <summary>
		/// Called if mouse capture has been aborted. This event indictates that the element has had its mouse caputre aborted.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// Clearing on abort keeps a lost capture from leaving the element in the pressed
			// state.
			this.ResetCaptureFlags();
		}

		/// <summary>
		/// Resets the capture flags.
		/// </summary>
		protected void ResetCaptureFlags()
		{
			this.mouseDown = false;
			this.mouseDownOverText = false;
		}

		#endregion Avert: Methods That Need Doc Review

        /// <summary>
        /// Explicitly raises an element click event on this element. 
        /// </summary>
        public void FireClickEvent()
        {
            if ( this.ElementClick != null )
            {
                // get the parent control of this element. 
                //
                Control control = this.Control;

                // If the control is null, then don't fire the event
                //
                if ( control != null )
                    this.ElementClick( control, new UIElementEventArgs( this ) );
            }
        }

        /// <summary>
		/// Called when a click event occurs on this element.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( this.ElementClick != null ) 
			{
                this.FireClickEvent();
			}
			else
				base.OnClick();
		}

        /// <summary>
        /// Gets a value indicating whether the UIElement's text is rotated to allow vertical text.
        /// </summary>
        /// <remarks>
        /// The <see cref="Rotated"/> setting is ignored when the <see cref="TextOrientation"/> property is set.
        /// </remarks>
        internal bool RotatedResolved
        {
            get
            {
				// Ignore the Rotated setting if the TextOrientation property is set
				if (this.textOrientation != null)
					return false;

                return this.Rotated;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the UIElement's text is vertically align.
        /// </summary>
        /// <remarks>
        /// The <see cref="Vertical"/> setting is ignored when the <see cref="TextOrientation"/> property is set.
        /// </remarks>
        internal bool VerticalResolved
        {
            get
            {
				// Ignore the Vertical setting if the TextOrientation property is set
				if (this.textOrientation != null)
					return false;

                return this.Vertical;
            }
        }

		#region AdjustTextDisplayRect
		/// <summary>
		/// Provides an opportunity to change the area in which the text is displayed.
		/// </summary>
		/// <param name="displayRect">A refence to a rectangle that presented the area in which the text will be displayed.</param>
		/// <remarks>
		/// <para class="body">
		/// This method is called prior to the text being drawn and provides an opportunity to change the area in which the text will be displayed.
		/// The input rectangle will be the rectangle inside of the padding and borders of an element.
		/// </para>
		/// </remarks>
		protected virtual void AdjustTextDisplayRect(ref Rectangle displayRect)
		{
		}
		#endregion //AdjustTextDisplayRect

		#region RectInsidePadding
		/// <summary>
		/// Returns the rectangle inside the borders of the element, reduced by the <see cref="Padding"/>.
		/// </summary>
		public Rectangle RectInsidePadding
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				Size padding = this.Padding;

				// Padding is only removed when positive; negative components are ignored rather
				// than growing the rectangle.
				if (padding.Width > 0 || padding.Height > 0)
					rect.Inflate(-padding.Width, -padding.Height);

				return rect;
			}
		}
		#endregion //RectInsidePadding

		#region InternalAdjustTextDisplayRect
		internal void InternalAdjustTextDisplayRect(ref Rectangle rect)
		{
			this.AdjustTextDisplayRect(ref rect);
		}
		#endregion //InternalAdjustTextDisplayRect

		#region DrawForeground
		/// <summary>
		/// Draws the text of the element and caches its size, area and the number of characters rendered.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Painting refreshes textSize, textArea and charactersRendered, which TextSize,
			// TextArea, CharactersRendered, IsTextFullyVisible and mouse hit testing all read
			// afterward.
			drawParams.DrawStringHelper(this.RectInsidePadding, this.Text, this.MultiLine, this.WrapText, this, out this.textSize, out this.textArea, out this.charactersRendered);
		}
		#endregion //DrawForeground

		#region Text

		/// <summary>
		/// Returns or sets the string to be displayed in this element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The text displayed in the element.
		/// </para>
		/// </remarks>
		public abstract string Text 
		{
			get;
			set;
		}

		#endregion Text

		#region MultiLine

		/// <summary>
		/// Indicates whether the text displayed in the element is multiline.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Getting this value retrieves the current setting. Setting this value indicates whether the element can display more than one line of text.
		/// </para>
		/// </remarks>
		public abstract bool MultiLine
		{
			get;
			set;
		}
		#endregion MultiLine

		#region WrapText

		/// <summary>
		/// Indicates whether the text should be wrapped within the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Getting this value retrieves the current setting. Setting this value to true indicates that the text should wrap within the element.
		/// </para>
		/// </remarks>
		public abstract bool WrapText
		{
			get;
			set;
		}
		#endregion WrapText

		#region Padding

		/// <summary>
		/// Returns or sets the extra width and height around the text within the element.
		/// </summary>
		public abstract Size Padding
		{
			get;
			set;
		}
		#endregion Padding

		#region Vertical

		/// <summary>
		/// Indicates whether the text displayed in the element is to be vertically displayed.
		/// </summary>
		public abstract bool Vertical
		{
			get;
			set;
		}
		#endregion Vertical

		#region HotkeyPrefix

		/// <summary>
		/// Returns or sets how hotkey prefixes in the text are handled.
		/// </summary>
		public abstract HotkeyPrefix HotkeyPrefix
		{
			get;
			set;
		}
		#endregion HotkeyPrefix

		#region TextSize

		/// <summary>
		/// Retrieves the size of the text that is currently displayed in the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The value of this property is only valid after the element has been painted. If the text in the element is changed, 
		/// the value of this property also changes.
		/// </para>
		/// </remarks>
		public Size TextSize
		{
			get 
			{ 
				return this.textSize; 
			}
		}

		#endregion TextSize

        #region Rotated
        /// <summary>
        /// <para>Indicates whether the text displayed in the element is rotated vertically.</para>
        /// </summary>
        /// <remarks>
		/// <para class="body">Getting this property retrieves the current setting. Setting this property indicates whether the element rotates the text to allow for vertical display.</para>
        /// </remarks>
        public bool Rotated
        {
            get { return this.rotated; }
            set
            {
                // An unchanged value skips the repaint.
                if (this.rotated == value)
                    return;

                this.rotated = value;

                // Cannot invalidate during Draw.
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion //Rotated

        #region TextArea

        /// <summary>
        /// Indicates the actual area in which the text is painted.
        /// </summary>
        public Rectangle TextArea
        {
            get { return this.textArea; }
        }
        #endregion //TextArea

		#region FirstTabOffset
		/// <summary>
		/// Indicates the amount of indentation between the left edge of the text in the new paragraph and the left-most tab stop.
		/// </summary>
		public float FirstTabOffset
		{
			get 
			{ 
				return this.firstTabOffset; 
			}
			set 
			{ 
				this.firstTabOffset = value; 
			}
		}
		#endregion FirstTabOffset

		#region TabStops

		/// <summary>
		/// Gets or sets the positions of the tab stops.
		/// </summary>
		public float[] TabStops
		{
			get
			{
				return this.tabStops;
			}
			set
			{
				this.tabStops = value;
			}
		}
		#endregion //TabStops

		#region TrackCharactersRendered
		/// <summary>
		/// Determines whether to calculate the number of characters rendered.
		/// </summary>
		public bool TrackCharactersRendered
		{
			get
			{
				return this.trackCharactersRendered;
			}
			set
			{
				this.trackCharactersRendered = value;
			}
		}
		#endregion //TrackCharactersRendered

		#region TrackTextArea
		/// <summary>
		/// Determines whether to calculate the <see cref="TextUIElementBase.TextArea"/> property.
		/// </summary>
		public bool TrackTextArea
		{
			get
			{
				return this.trackTextArea;
			}
			set
			{
				this.trackTextArea = value;
			}
		}
		#endregion //TrackTextArea

        #region CharactersRendered
        /// <summary>
        /// The number of characters that were rendered.
        /// </summary>
        public int CharactersRendered
        {
            get { return this.charactersRendered; }
        }
        #endregion //CharactersRendered

        #region ToolTipEnabled

        /// <summary>
        /// <para>Indicates whether the element displays its text in a tooltip when the text is not fully visible.</para>
        /// </summary>
        public bool ToolTipEnabled
        {
            get { return this.toolTipEnabled; }
            set { this.toolTipEnabled = value; }
        }

        #endregion ToolTipEnabled

        #region IsTextFullyVisible

        /// <summary>
        /// <para>Describes whether the text in the TextElement is fully visible.</para>
        /// </summary>
        /// <remarks>
        /// <para class="body">The value is based on the last time the element was drawn.</para>
        /// </remarks>
        public bool IsTextFullyVisible
        {
            get
            {
				string text = this.Text;

				if (text != null && text.Length > 0)
				{
					// Fewer characters rendered than the text holds means the text was cut off at
					// the last paint.
					if (this.CharactersRendered < text.Length)
						return false;

					Rectangle textArea = this.TextArea;
					Rectangle clipRect = this.ClipRect;

					// Use the ZoomFactor of the ControlUIElement
					float zoom = 1f;

					ControlUIElementBase controlUIElement = this.ControlElement;
					if (null != this.ControlElement)
						zoom = controlUIElement.ZoomFactor;

					// The clip rectangle is scaled by the control zoom before comparing, since the
					// cached text area was measured at that zoom.
					clipRect.Width = Utilities.GetZoomedValue(clipRect.Width, zoom, false);
					clipRect.Height = Utilities.GetZoomedValue(clipRect.Height, zoom, false);

					// The text counts as fully visible only if the clip contains the whole text
					// area; any part sticking out returns false.
					if (textArea != Rectangle.Intersect(textArea, clipRect))
						return false;
				}

				// Null or empty text is always reported fully visible, so no tooltip is offered
				// for it.
				return true;
            }
        }

		#endregion

        #region TextElemToolTipItem

        private class TextElemToolTipItem : IToolTipItem
        {
            ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
            {
                TextUIElementBase textElement = element as TextUIElementBase;
                if (textElement != null)
                {
                    // The element text is used as the tooltip, and any tooltip item set on the
                    // element then gets to refine or replace it.
                    toolTipInfoDefault.ToolTipText = textElement.Text;

                    IToolTipItem baseToolTipItem = textElement.ToolTipItemBase;
                    if ( null != baseToolTipItem )
                        toolTipInfoDefault = baseToolTipItem.GetToolTipInfo(mousePosition, element, previousToolTipElement, toolTipInfoDefault);
                }

                return toolTipInfoDefault;
            }
        }

        #endregion TextElemToolTipItem

        #region ToolTipItem

        /// <summary>
        /// Returns the tooltip item of the element. When <see cref="ToolTipEnabled"/> is true and the text is not fully visible, the text is shown in the tooltip.
        /// </summary>
        public override IToolTipItem ToolTipItem
        {
            get
            {
                // The text tooltip replaces the assigned tooltip item only while the text is
                // truncated; otherwise the assigned item is returned.
                if (this.ToolTipEnabled && !this.IsTextFullyVisible)
                {
                    // One shared stateless tooltip item serves every text element; the element
                    // comes in as a parameter.
                    if (textElemToolTipItem == null)
                        textElemToolTipItem = new TextElemToolTipItem();

                    return textElemToolTipItem;
                }

                return base.ToolTipItem;
            }
            set { base.ToolTipItem = value; }
        }

        private IToolTipItem ToolTipItemBase
        {
            // Gives the shared tooltip item access to the assigned item, which the overridden
            // ToolTipItem getter would hide.
            get { return base.ToolTipItem; }
        }
        #endregion ToolTipItem

        #region NoPadding

        internal protected virtual bool NoPadding { get { return false; } }

        #endregion // NoPadding

		#region ElementContext
		/// <summary>
		/// Returns a context object of the specified type if supported by this element or an ancestor if supported.
		/// </summary>
		/// <param name="type">
		/// The type of context requested
		/// </param>
		/// <param name="checkParentElementContexts">
		/// If true, will check the contexts of parent UIElement and their parent, etc. until either an object with the matching type is found or 
		/// there are no more UIElement parents.
		/// </param>
		/// <returns>The text of the element when the type is string; otherwise the context returned by the base class.</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// A string context request is answered with the element text and never searches
			// parents.
			if (type == typeof(string))
				return Text;

			return base.GetContext(type, checkParentElementContexts);
		}
		#endregion //ElementContext

		#region TextOrientationInfo
		/// <summary>
		/// Returns or sets an object describing how the text within the element should be oriented.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns or sets an object describing how the text within the element should be oriented.
		/// </p>
		/// </remarks>
		public TextOrientationInfo TextOrientation
		{
			get { return this.textOrientation; }
			set
			{
				if (object.Equals(this.textOrientation, value))
					return;

				this.textOrientation = value;

				// Cannot invalidate during Draw.
				if (!this.IsDrawing)
					this.Invalidate();
			}
		}
		#endregion //TextOrientationInfo

		#region BaseStringFormat
		/// <summary>
		/// Gets a string format supplied by a derived class to be used by default when drawing the text prefixed with the text element's alignment properties.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The element will return a format string from the <see cref="StringFormat.GenericTypographic"/> property when the <see cref="TextUIElementBase.ShouldUseTypographicFormatString"/> property is <b>true</b>.</p>
		/// </remarks>
		internal protected virtual StringFormat BaseStringFormat
		{
			get 
			{
				if ( this.ShouldUseTypographicFormatString )
					return StringFormat.GenericTypographic;

				return null;
			}
		}
		#endregion //BaseStringFormat

		#region ShouldUseTypographicFormatString
		/// <summary>
		/// Determines whether the element should get the string format from <see cref="StringFormat.GenericTypographic"/>.
		/// </summary>
		/// <remarks>
		/// By default this property is <b>false</b>
		/// </remarks>
		public bool ShouldUseTypographicFormatString
		{
			get { return this.shouldUseTypographicFormatString; }
			set
			{
				if (this.shouldUseTypographicFormatString != value)
				{
					this.shouldUseTypographicFormatString = value;
				}
			}
		}
		#endregion //ShouldUseTypographicFormatString

		#region NoClip
		/// <summary>
		/// Indicates whether the text element should try to clip the text to fit within its text area when drawing.
		/// </summary>
		internal protected virtual bool NoClip {
			get {
				return false;
			}
		}
		#endregion //NoClip

		/// <summary>
		/// Returns the number of lines in this element necessary to display the text.
		/// </summary>
		/// <returns>The number of lines.</returns>
		public int GetLineCount()
		{
			string text = this.Text;
			if (text == null)
				text = String.Empty;

			// the line number is zero based so add 1 to get the line count
			int numLines = this.GetLineNumber(text.Length) + 1;

			// a trailing new line adds an empty line when drawing with GDI+
			//
			if ( text.EndsWith( System.Environment.NewLine ) && this.GetUseGDIPlus() )
				numLines++;

			return numLines;
		}

		/// <summary>
		/// Returns the line number at which the character at the specified index is displayed.
		/// </summary>
		/// <param name="caretPosition">The character index.</param>
		/// <returns>The line number of the character at <paramref name="caretPosition"></paramref>.</returns>
		public int GetLineNumber(int caretPosition)
		{
			int charactersRendered;
			int linesRendered;

			// the +1 is needed because all calculations are based on
			// rendered characters, not caret positions.
			this.GetTextMeasurementInfo(caretPosition + 1, out charactersRendered, out linesRendered);

			// linesRendered is a count so subtract 1 to get it zero based.
			return System.Math.Max(linesRendered - 1, 0);
		}

		#region GetTextMeasurementInfo
		// this method calculates the number of characters and lines needed to draw the number
		// of characters specified in the 'maxCharactersRendered' parameter.  If 
		// maxCharactersRendered is less than 0, all of the characters will be included.
		//
		private void GetTextMeasurementInfo(int maxCharactersRendered, out int charactersRendered, out int linesRendered)
		{
			Graphics gr = null;
			Size textSize; 
			Rectangle textArea;

			DrawCache drawCache = null;

			try
			{
				Rectangle rect = this.RectInsideBorders;
				// Height is set to the largest Int16 value so vertical space never limits the
				// measurement and only width decides wrapping.
				rect.Height = 32767;

				gr = DrawUtility.GetCachedGraphics( this.Control);

				// Measurement uses its own draw cache with no alpha blending and a zoom of 1,
				// independent of the current paint.
				drawCache = new DrawCache( gr, this, AlphaBlendMode.Disabled, false, 1.0f);

				AppearanceData appData = new AppearanceData();
			
				// Only font data is resolved because only the font affects how many characters and
				// lines fit.
				AppearancePropFlags  requestedProps = AppearancePropFlags.FontData;
			
				this.ResolveParentAppearance( ref appData, ref requestedProps ); 

                UIElementDrawParams drawParams = new UIElementDrawParams(this, drawCache, rect, ref appData, false, false, false, 1.0f);

				string str = this.Text;
				if (str == null)
					str = String.Empty;

				if (maxCharactersRendered >= 0)
				{
					// A limit beyond the text length is clamped, so GetLineNumber with the last
					// index plus one stays valid.
					maxCharactersRendered = Math.Min(maxCharactersRendered, str.Length);
					str = str.Substring(0, maxCharactersRendered);
				}
				
				drawParams.DrawStringHelper(rect,						// rect
						                    str,				        // text
						                    this.MultiLine,             // multiline
						                    this.WrapText,              // wrap
											this,						// element
											out textSize,				// textSize 
											out textArea,				// textArea
											out charactersRendered,     // charactersRendered 
											out linesRendered,          // linesRendered
											true,						// trackTextArea
											true,						// trackCharactersRendered
											true);						// trackLinesRendered
			}
			finally
			{
				// The cached graphics is released and the draw cache disposed even when measuring
				// throws, so neither leaks from the shared cache.
				if ( null != gr )
					DrawUtility.ReleaseCachedGraphics( gr );

				if ( null != drawCache )
					drawCache.Dispose( );
			}
		}
		#endregion GetTextMeasurementInfo

		#region GetUseGDIPlus

		// utility method to determine if we are using GDI Interop or GDI plus
		//
		private bool GetUseGDIPlus()
		{
			EmbeddableUIElementBase embedElem = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			GdiDrawStringFlags drawFlags;

			if ( null != embedElem )
			{
				// The outermost embeddable element decides the drawing flags, so nested editors
				// measure the same way as their host.
				embedElem = embedElem.HighestLevelEmbeddableElement;

				drawFlags = DrawUtility.GetGdiDrawStringFlags( embedElem );
			}
			else
				drawFlags = DrawUtility.GetGdiDrawStringFlags( this.Control);

			return DrawUtility.UseGDIPlusHelper( drawFlags, new StringFormat() );
		}
		#endregion GetUseGDIPlus
    }

    #endregion // TextUIElementBase

    #region TextUIElement

    /// <summary>
    /// Element that displays text.
    /// </summary>
    public class TextUIElement : TextUIElementBase
    {
		#region Private Variables
		private bool vertical = false;
		private bool multiLine = false;
		private bool wrapText = false;
		private Size padding = new Size (0, 0);
		private string text = null;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
		private Border3DSide borderSides = Border3DSide.All;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private HotkeyPrefix hotkeyPrefix;
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element in the UIElement tree.</param>
		/// <param name="text">The text to be displayed in the element.</param>
		public TextUIElement(UIElement parent, string text) : base(parent)
		{
			this.text = text;

			this.borderStyle  = UIElementBorderStyle.None;    
			this.borderSides  = Border3DSide.All;     
			this.textHAlign = HAlign.Default;
			this.textVAlign = VAlign.Default;
			this.vertical = false;
			this.hotkeyPrefix = HotkeyPrefix.None;
		}

		#region InitAppearance

		/// <summary>
		/// Allows text custom appearance resolution.
		/// </summary>
		/// <param name="appearance">The appearance object to be modified.</param>
		/// <param name="requestedProps">An out parameter indicating which properties still need resolution</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Alignment is supplied only when requested, not already resolved by a higher-priority
			// source, and not Default; clearing the flag stops further resolution of it.
			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
				HAlign.Default != this.textHAlign)
			{
				appearance.TextHAlign = this.textHAlign;
				requestedProps &= ~(AppearancePropFlags.TextHAlign);
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
				VAlign.Default != this.textVAlign)
			{
				appearance.TextVAlign = this.textVAlign;
				requestedProps &= ~(AppearancePropFlags.TextVAlign);
			}
		}
		#endregion InitAppearance

		#region TextHAlign

		/// <summary>
		/// Returns or sets the horizontal alignment of this element's text within the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Please see the <see cref="Infragistics.Win.HAlign"/> for details on horizontal alignment.
		/// </para>
		/// </remarks>
		/// <exception cref="ArgumentException">
		/// The value is not a member of HAlign.
		/// </exception>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set 
			{
				if (this.textHAlign != value)
				{
					// Only an actual change is validated; undefined enum values throw
					// ArgumentException.
					if (!Enum.IsDefined(typeof(HAlign), value))
						throw new ArgumentException();

					this.textHAlign = value;

					// A repaint is requested only while the parent is not drawing, because
					// invalidating during a draw is not allowed.
					if (!this.Parent.IsDrawing)
						this.Invalidate();
				}
			}
		}
		#endregion TextHAlign

		#region TextVAlign

		/// <summary>
		/// Returns or sets the vertical alignment of this element's text within the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Please see the <see cref="Infragistics.Win.VAlign"/> for details on vertical alignment.
		/// </para>
		/// </remarks>
		/// <exception cref="ArgumentException">
		/// The value is not a member of VAlign.
		/// </exception>
		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set 
			{
				if (this.textVAlign != value)
				{
					if (!Enum.IsDefined(typeof(VAlign), value))
						throw new ArgumentException();

					this.textVAlign = value;

					if (!this.Parent.IsDrawing)
						this.Invalidate();
				}
			}
		}
		#endregion TextVAlign



		#region Text

		/// <summary>
		/// Returns or sets the string to be displayed in this element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The text displayed in the element.
		/// </para>
		/// </remarks>
		public override string Text
		{
			get { return this.text; }
			set
			{
				this.text = value; 
				// The new text is always stored, but a repaint is skipped while the parent is
				// drawing.
				if (!this.Parent.IsDrawing)
					this.Invalidate();
			}

		}

		#endregion Text

		#region MultiLine

		/// <summary>
		/// Determines whether the text can wrap to multiple lines (i.e., be multiline).
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Indicates whether the text displayed in the element will allow for multiline display. By default, this property is false, which indicates that 
		/// the text will be limited to one-line.
		/// </para>
		/// </remarks>
		public override bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }

		}
		#endregion MultiLine

		#region WrapText

		/// <summary>
		/// <para>Indicates whether the text should be wrapped within the element.</para>
		/// </summary>
		/// <remarks>	
		/// <para class="body">See the discussion onthe <see cref="MultiLine"/> property.</para>
		/// </remarks>
		public override bool WrapText
		{
			get {return this.wrapText;} 
			set {this.wrapText = value;}
		}

		#endregion WrapText

		#region Vertical

		/// <summary>
		/// Indicates whether the text displayed in the element is to be vertically displayed. 
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Getting this value retreives the current setting. Setting this value indicates whether the element can draw the text vertically. 
		/// </para>
		/// </remarks>
		public override bool Vertical
		{
			get {return this.vertical;} 
			set {this.vertical = value;} 
		}

		#endregion Vertical

		#region Padding

		/// <summary>
		/// Retrieves extra width and height within the element for text display.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Adds the specified padding to the text. This extra space helps add extra area around the text.
		/// </para>
		/// </remarks>
		public override Size Padding
		{
			get { return this.padding;}
			set {this.padding = value;} 
		}

		#endregion Padding

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style of the element.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// The value is not a member of UIElementBorderStyle.
		/// </exception>
		public override UIElementBorderStyle BorderStyle 
		{
			get { return this.borderStyle;}
			set
			{
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new ArgumentException();

				this.borderStyle  = value;    
			}
		}

		#endregion BorderStyle

        #region BorderSides
        /// <summary>
        /// Gets the border side
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Sets the border side
        /// </p>
        /// </remarks>
        public override Border3DSide BorderSides
        {
            get { return this.borderSides; }
            set { this.borderSides = value; }
        }
        #endregion //BorderSides

		#region HotkeyPrefix

		/// <summary>
		/// Indicates the character that preceeds a keystroke that indicates an accelerator and defines the UI cues to display.
		/// </summary>
		public override HotkeyPrefix HotkeyPrefix
		{
			get { return this.hotkeyPrefix; }
			set
			{
				this.hotkeyPrefix = value;
			}
		}
		#endregion HotkeyPrefix               

    }

    #endregion // TextUIElement

    #region DependentTextUIElement

    /// <summary>
    /// Displays text supplied by an object that implements IUIElementTextProvider.
    /// </summary>
    public class DependentTextUIElement : TextUIElementBase
    {
        #region Private Variables
		private IUIElementTextProvider provider;

		private Infragistics.Win.AppStyling.UIRole role;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">UIElement in the UIElement tree that is the parent of this element.</param>
		/// <param name="provider">An object that implements IUIElementTextProvider and provides text within the DependentTextUIElement.</param>
		public DependentTextUIElement(UIElement parent, IUIElementTextProvider provider)
			: base(parent)
		{
			this.InitProvider(provider);
		}

		#region Provider

		/// <summary>
		/// Retrieves the object that provides the text to be rendered.
		/// </summary>    
		public IUIElementTextProvider Provider
        {
            get { return this.provider; }
        }
		#endregion Provider

		#region InitProvider

		/// <summary>
		/// Permits the provider to be initialized after this element has been created.
		/// </summary>
		/// <param name="provider">The object that provides the text.</param>
		public void InitProvider(IUIElementTextProvider provider)
        {
            // A null provider throws, so after construction the provider is never null; the null
            // checks below only guard direct field use.
            if ( null == provider )
                throw new ArgumentNullException();

            this.provider = provider;
        }

        #endregion InitProvider

        #region InitAppearance

        /// <summary>
        /// Lets the provider resolve the appearance of the element.
        /// </summary>
        /// <param name="appearance">The appearance object to be modified.</param>
        /// <param name="requestedProps">Indicates which properties still need resolution.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			if (this.provider != null)
				provider.InitElementAppearance(this, ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region Text

        /// <summary>
        /// Retrieves the text of this element as defined by the element's provider.
        /// </summary>
        /// <remarks>    
        /// <para class="body">
        /// This method returns the value from the GetText() call of the provider; text is not actually accessed within the object.
        /// </para>
        /// </remarks> 
        public override string Text 
        {
            get 
            { 
				if ( null != this.provider) 
					return this.provider.GetText ( this);
	
				// With no provider the text is empty rather than null, so length checks need no
				// null test.
				return String.Empty;
            }
			// Text and the other layout values come only from the provider; setting them throws
			// NotSupportedException.
			set {throw new NotSupportedException();}
        }

        #endregion Text

        #region MultiLine

        /// <summary>
        /// Retrieves whether this element allows multiline text as defined by the element's provider.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method returns the value from the IsMultiLine() call of the provider.
        /// </para>
        /// </remarks>
        public override bool MultiLine 
        {
            get 
            { 
                return null != this.provider && this.provider.IsMultiLine( this );
            }
			set {throw new NotSupportedException();}
        }

        #endregion MultiLine

        #region WrapText
        /// <summary>
        /// Retrieves whether this element wraps multiline text as defined by the element's provider.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method returns the value from the WrapText() call of the provider. 
        /// </para>
        /// </remarks>
        public override bool WrapText
        {
            get {
                return null != this.provider  && this.provider.WrapText( this );
            }
			set {throw new NotSupportedException();}
        }
        #endregion WrapText

        #region Vertical

        /// <summary>
        /// Retrieves whether this element draws vertically as defined by the element's provider.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method returns the value from the IsVertical() call of the provider.
        /// </para>
        /// </remarks>
        public override bool Vertical
        {
            get
            {
				return null != this.provider  && this.provider.IsVertical( this );  
            }
			set {throw new NotSupportedException();}
        }

        #endregion Vertical

        #region Padding

        /// <summary>
        /// Retrieves the padding around the text, as defined by the element's provider.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method returns the value from the GetTextPadding() call of the provider.
        /// </para>
        /// </remarks>
        public override Size Padding
        {
            get
            {				
                // The provider adds to a zeroed size, so a provider that does nothing gives no
                // padding.
                Size padding = new Size( 0, 0);

                if ( null != this.provider )
                    this.provider.GetTextPadding( this, ref padding );

                return padding;
            }
			set {throw new NotSupportedException();}
        }

        #endregion Padding

        #region AdjustTextDisplayRect

        /// <summary>
        /// Provides an opportunity to change the area in which the text is displayed.
        /// </summary>
        /// <param name="displayRect">A refence to a rectangle that presented the area in which the text will be displayed.</param>
        /// <remarks>
        /// <para class="body">
        /// This method is called prior to the text being drawn and provides an opportunity to change the area in which the text will be displayed.
        /// The input rectangle will be the rectangle inside of the padding and borders of an element.
        /// </para>
        /// </remarks>
        protected override void AdjustTextDisplayRect(ref Rectangle displayRect)
        {
            if (null != this.provider)
                this.provider.AdjustTextDisplayRect(this, ref displayRect );                        
            
        }
        #endregion AdjustTextDisplayRect

        #region BorderStyle

        /// <summary>
        /// Retrieves the borders of this element, as defined by the element's provider.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return null != this.provider ? this.provider.GetBorderStyle( this ) : UIElementBorderStyle.None ;
            }
        }

        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Retrieves the border sides for this element, as defined by the element's provider.
        /// </summary>       
        public override Border3DSide BorderSides
        {
            get
            {
                return null != this.provider ? provider.GetBorderSides( this ) : default(Border3DSide);
            }
        }

        #endregion BorderSides

        #region HotkeyPrefix

        /// <summary>
        /// Retrieves the hot key prefix of this element, as defined by the element's provider.
        /// </summary>     
        public override HotkeyPrefix HotkeyPrefix
        {
            get
            {
                return null != this.provider ? this.provider.HotkeyPrefix( this ) : HotkeyPrefix.None;
            }

			set {throw new NotSupportedException();}
        }

        #endregion HotkeyPrefix


		#region UIRole

		/// <summary>
		/// Returns the role that this element represents in the UI.
		/// </summary>
		/// <value>
		/// <p class="body">The role set with <see cref="SetUIRole"/>.</p>
		/// </value>
		/// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return this.role; }
		}

		/// <summary>
		/// Initializes the <see cref="UIRole"/>
		/// </summary>
		/// <param name="role">The role</param>
		public void SetUIRole(Infragistics.Win.AppStyling.UIRole role)
		{
			this.role = role;
		}

		#endregion //UIRole
	}
    #endregion // DependentTextUIElement
}
