namespace BrideFen.Components.ErrorWindowControl.Model.Factory
{
    /// <summary>
    /// Default factory to create <see cref="IErrorWindowManager"/> and <see cref="IMessage"/>
    /// </summary>
    public static class DefaultFactory
    {
        /// <summary>
        /// Creates the error window manager.
        /// </summary>
        /// <returns></returns>
        public static IErrorWindowManager CreateErrorWindowManager()
        {
            // The manager starts with a null Presenter until CreateErrorWindowControl assigns one.
            return new ErrorWindowManager();
        }


        /// <summary>
        /// Creates the message.
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="description">The description.</param>
        /// <param name="details">The details.</param>
        /// <returns></returns>
        public static IMessage CreateMessage(MessageType messageType, string description, string details)
        {
            // Messages created without a category get an empty string, so Clear with an empty
            // string removes them together.
            return CreateMessage(messageType, string.Empty, description, details);
        }

        public static IMessage CreateMessage(MessageType messageType, string category, string description, string details)
        {
            return new Message(messageType, category, description, details);
        }
    }
}
