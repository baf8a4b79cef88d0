/*
 * Keeps the auto-size state for an EmbeddableTextBox: whether auto-sizing is on, a start size
 * clamped to a maximum size, and padding options. Initialize turns auto-sizing on only when the
 * control has an owning element. It then applies the start size to the control's bounds and gives
 * the control a single border if that size overruns the owning element's rectangle. Reset clears
 * the state and removes the border. ProcessingAutoEdit is set by callers; this class only clears
 * it in Reset.
 */
namespace Infragistics.Win
{
    using System;
    using System.Drawing;

    internal class AutoSizeEditInfo
    {
        private bool autoSize;
        private EmbeddableTextBox control;
        private bool processingAutoEdit;


        /// <summary>
        /// Size.Empty marks "not set", so HasStartSize and HasMaxSize treat a real 0x0 size as
        /// unset.
        /// </summary>
        private Size startSize = Size.Empty;
        private Size maxSize = Size.Empty;
        private bool addExtraLineForPadding = true;
        /// <summary>
        /// Stays -1 unless the parameters overload of Initialize supplies a value.
        /// </summary>
        private int multiLineTextboxHeightPadding = -1;

        public AutoSizeEditInfo(EmbeddableTextBox control)
        {
            this.control = control;
        }

        public bool AutoSize
        {
            get
            {
                return this.autoSize;
            }
        }

        public Size StartSize
        {
            get
            {
                return this.startSize;
            }
        }

        public Size MaxSize
        {
            get
            {
                return this.maxSize;
            }
        }

        public bool HasMaxSize
        {
            get
            {
                return this.maxSize != Size.Empty;
            }
        }

        public bool HasStartSize
        {
            get
            {
                return this.startSize != Size.Empty;
            }
        }

        /// <summary>
        /// Indicates whether the size of the associated control is being autosized.
        /// </summary>
        public bool ProcessingAutoEdit
        {
            get
            {
                return this.processingAutoEdit;
            }
            set
            {
                this.processingAutoEdit = value;
            }
        }

        public bool AddExtraLineForPadding
        {
            get { return this.addExtraLineForPadding; }
        }

        public int MultiLineTextboxHeightPadding
        {
            get { return this.multiLineTextboxHeightPadding; }
        }

        public void Initialize(Size startSize, Size maxSize)
        {
            if (this.control.OwningElement == null)
                return;

            this.autoSize = true;

            this.startSize = startSize;
            this.maxSize = maxSize;

            // Each dimension is clamped on its own, so start 300x50 with max 200x100 becomes
            // 200x50.
            if (this.HasStartSize && this.HasMaxSize)
            {
                this.startSize.Width = Math.Min(this.StartSize.Width, this.MaxSize.Width);
                this.startSize.Height = Math.Min(this.StartSize.Height, this.MaxSize.Height);
            }

            if (this.HasStartSize)
                this.control.SetBounds(this.control.Left, this.control.Top, this.StartSize.Width, this.StartSize.Height);

            // Be sure to respect the bounds of the owning element. 
            //
            Rectangle rect = this.control.OwningElement.Rect;
            // The room left inside the owning element from the control's corner; with Rect.Right
            // 500 and Left 350 the width limit is 150.
            int maximumStartWidth = rect.Right - this.control.Left;
            int maximumStartHeight = rect.Bottom - this.control.Top;

            if (this.StartSize.Width > maximumStartWidth ||
                this.StartSize.Height > maximumStartHeight)
            {
                this.control.SetBorderStyle(System.Windows.Forms.BorderStyle.FixedSingle);
            }
        }

        public void Initialize(AutoSizeEditInfoParameters parameters)
        {
            // The padding fields below are still copied even when this call returns early because
            // there is no owning element.
            this.Initialize(parameters.startSize, parameters.maxSize);
            this.addExtraLineForPadding = parameters.addExtraLineForPadding;
            this.multiLineTextboxHeightPadding = parameters.multiLineTextboxHeightPadding;
        }

        public void Reset()
        {
            this.autoSize = false;
            this.startSize = Size.Empty;
            this.maxSize = Size.Empty;
            this.processingAutoEdit = false;

            // SetBorderStyle is skipped on a missing, disposed or disposing control, so Reset can
            // run during teardown.
            if (this.control != null && !this.control.IsDisposed && !this.control.Disposing)
                this.control.SetBorderStyle(System.Windows.Forms.BorderStyle.None);
        }
    }
}
