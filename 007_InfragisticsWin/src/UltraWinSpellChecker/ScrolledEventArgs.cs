#region Using directives
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Shared;
#endregion //Using directives

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Specifies the arguments for the Scrolled event.
    /// </summary>
    [DebuggerDisplay("ScrollOrientation: {scrollOrientation}, IsScrollEnd: {isScrollEnd}")]
    public class ScrolledEventArgs : EventArgs
    {
        /// <summary>
        /// Hiding the backing fields avoids duplicate entries in the debugger, since the public
        /// properties show the same values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isScrollEnd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Orientation     scrollOrientation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int     thumbPosition;


        /// <summary>
        /// Initializes a new instance of a <see cref="ScrolledEventArgs"/> object.
        /// </summary>
        /// <param name="scrollOrientation">The orientation of the scroll.</param>
        /// <param name="isScrollEnd">Whether the scroll is the scroll end.</param>
        public ScrolledEventArgs(Orientation scrollOrientation, bool isScrollEnd)
            : this(scrollOrientation, isScrollEnd, -1)
        {
        }


        /// <summary>
        /// Initializes a new instance of a <see cref="ScrolledEventArgs"/> object.
        /// </summary>
        /// <param name="scrollOrientation">The orientation of the scroll.</param>
        /// <param name="isScrollEnd">Whether the scroll is the scroll end.</param>
        /// <param name="thumbPosition">The position of the scroll thumb.</param>
        public ScrolledEventArgs(Orientation scrollOrientation, bool isScrollEnd, int thumbPosition)
        {
            // The values are stored as given. Nothing checks that the thumb position lies inside a
            // scroll range.
            this.scrollOrientation = scrollOrientation;
            this.isScrollEnd = isScrollEnd;
            this.thumbPosition = thumbPosition;
        }

        /// <summary>
        /// Returns true if the scroll is the scroll end.
        /// </summary>
        public bool IsScrollEnd
        {
            // ThumbPosition returns -1 when the instance was built with the two-argument
            // constructor.
            get { return this.isScrollEnd; }
        }

        /// <summary>
        /// Returns the scroll orientation.
        /// </summary>
        public Orientation ScrollOrientation
        {
            get { return this.scrollOrientation; }
        }

        /// <summary>
        /// Returns the thumb position.
        /// </summary>
        public int ThumbPosition
        {
            get { return this.thumbPosition; }
        }
    }
}
