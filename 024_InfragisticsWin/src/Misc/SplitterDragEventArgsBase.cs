using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Base class for event args classes that
    /// pass information to the SplitterDragStart
    /// and SplitterDragEvent event handlers.
    /// </summary>
    public abstract class SplitterDragEventArgsBase : EventArgs
    {
        #region Private Structures

        /// <summary>
        /// Both values are set only in the constructor and are read-only afterwards.
        /// </summary>
        private Orientation splitterOrientation;
        private Control targetControl;

        #endregion Private Structures

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="targetControl">Target control</param>
        /// <param name="splitterOrientation">Splitter orientation</param>
        public SplitterDragEventArgsBase(Control targetControl, Orientation splitterOrientation)
        {
            this.targetControl = targetControl;
            this.splitterOrientation = splitterOrientation;
        }

        #region Public Properties

        /// <summary>
        /// Gets the orientation of the splitter.
        /// </summary>
        public Orientation SplitterOrientation
        {
            get
            {
                return this.splitterOrientation;
            }
        }

        /// <summary>
        /// Get the target control of the splitter drag.
        /// </summary>
        public Control TargetControl
        {
            get
            {
                return this.targetControl;
            }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// Base class for event arguments passed to the
    /// <see cref="UltraSplitter.SplitterDragInProgress"/> and <see cref="UltraCollapsibleSplitter.SplitterDragInProgress"/> event.
    /// </summary>
    public abstract class SplitterDragInProgressEventArgsBase : SplitterDragEventArgsBase
    {
        /// <summary>
        /// Extents are widths or heights in pixels, depending on the splitter orientation; no check
        /// that min is at most max.
        /// </summary>
        private Point mouseLocation;
        private int originalTargetExtent;
        private int minTargetExtent;
        private int maxTargetExtent;


        /// <summary>
        /// Base SplitterDragEventArgs constructor
        /// </summary>
        /// <param name="targetControl">TArget control being resized</param>
        /// <param name="splitterOrientation">Orientation of the splitter</param>
        /// <param name="mouseLocation">Mouse's current position</param>
        /// <param name="originalTargetExtent">Extent of the target control before the drag process began</param>
        /// <param name="minTargetExtent">Minimum resize extent</param>
        /// <param name="maxTargetExtent">Maximum resize extent</param>
        public SplitterDragInProgressEventArgsBase(Control targetControl, Orientation splitterOrientation, Point mouseLocation, int originalTargetExtent, int minTargetExtent, int maxTargetExtent)
            : base(targetControl, splitterOrientation)
        {
            // Values are stored as given; no checking is done between them.
            this.mouseLocation = mouseLocation;
            this.originalTargetExtent = originalTargetExtent;
            this.minTargetExtent = minTargetExtent;
            this.maxTargetExtent = maxTargetExtent;
        }

        #region Public Properties

        /// <summary>
        /// Gets the current mouse position.
        /// </summary>
        public Point MouseLocation
        {
            get
            {
                return (this.mouseLocation);
            }
        }

        /// <summary>
        /// Gets the orignal width/height of the target control.
        /// </summary>
        public int OriginalTargetExtent
        {
            get
            {
                return (this.originalTargetExtent);
            }
        }

        /// <summary>
        /// Gets the minimum width/height of the target control.
        /// </summary>
        public int MinTargetExtent
        {
            get
            {
                return (this.minTargetExtent);
            }
        }

        /// <summary>
        /// Gets the maximum width/height of the target control.
        /// </summary>
        public int MaxTargetExtent
        {
            get
            {
                return (this.maxTargetExtent);
            }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// Event args class that pass information to the SplitterDragStart event handler.
    /// </summary>
    public class SplitterDragStartEventArgs : SplitterDragEventArgsBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="targetControl">Control being resized when the splitter is dragged.</param>
        /// <param name="splitterOrientation">Orientation of the splitter</param>
        public SplitterDragStartEventArgs(Control targetControl, Orientation splitterOrientation)
            : base(targetControl, splitterOrientation) { }
    }
}
