using System;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>Provides information about why the parsing of the current selection failed.</summary>
    public class ParseErrorEventArgs : EventArgs
    {
        private object value;
        private Exception exception;
        private object context;
        private TreatValueAs treatValueAs = TreatValueAs.Auto;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParseErrorEventArgs"/> class.
		/// </summary>
		/// <param name="value">Value that is going to be parsed.</param>
		/// <param name="treatValueAs">Default treatment of the value.</param>
		/// <param name="exception">Exception that occured.</param>
		/// <param name="context">Parsing context object.</param>
		public ParseErrorEventArgs(object value, TreatValueAs treatValueAs, Exception exception, object context)
        {
            this.value = value;
            this.treatValueAs = treatValueAs;
            this.exception = exception;
            this.context = context;
        }

        /// <summary>
        /// Gets the exception that occurred (if any) when an attempt to parse the content is made.
        /// </summary>
        public Exception Exception { get { return this.exception; } }

        /// <summary>
        /// Gets/Sets the content string to be parsed (as <see cref="FormattedLinkLabel.FormattedText"/> or plain text);
        /// </summary>
        public object Value { get { return this.value; } set { this.value = value; } }

		/// <summary>
		/// Gets or sets a value indicating to explicitly interpret/save the content as <see cref="FormattedLinkLabel.FormattedText"/> or plain text.
		/// </summary>
        public TreatValueAs TreatValueAs
        {
            get { return this.treatValueAs; }
            // Rejects values not defined in TreatValueAs with InvalidEnumArgumentException; the
            // constructor assigns its argument without this check.
            set
            {
                if (!Enum.IsDefined(typeof(TreatValueAs), value)) 
                    throw new System.ComponentModel.InvalidEnumArgumentException("TreatValueAs", (int) value, typeof(TreatValueAs));
                this.treatValueAs = value;
            }
        }

        /// <summary>
        /// Gets a reference to the state at the time the event was raised.
        /// </summary>
        public object Context { get { return this.context; } }
        
    }
}
