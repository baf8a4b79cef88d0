namespace BrideFen.Controls.LogEventControl
{
    using BrideFen.Components.ErrorWindowControl.Model;

    /// <summary>
    /// One row of the log event view: a message with its severity, category and texts, and an
    /// optional time in seconds.
    /// </summary>
    public class LogEventItem
    {
        public LogEventItem(IMessage message)
        {
            MessageType = message.MessageType;
            Category = message.Category;
            Description = message.Description;
            Details = message.Details;
        }

        public MessageType MessageType { get; }

        public string Category { get; }

        public string Description { get; }

        public string Details { get; }

        /// <summary>
        /// Time of the event; NaN when the event has none.
        /// </summary>
        public double Seconds { get; set; } = double.NaN;

        /// <summary>
        /// Format for the time, with Seconds as argument 0; empty uses the default time text.
        /// </summary>
        public string FormatValueString { get; set; }
    }
}
