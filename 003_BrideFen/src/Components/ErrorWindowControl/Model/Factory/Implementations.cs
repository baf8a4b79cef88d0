namespace BrideFen.Components.ErrorWindowControl.Model.Factory
{
    /// <summary>
    /// This class implements <see cref="IErrorWindowManager"/>
    /// </summary>
    internal class ErrorWindowManager : IErrorWindowManager
    {
        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        /// <value>
        /// The presenter.
        /// </value>
        public IErrorWindowPresenter Presenter { get; set; }
    }


    /// <summary>
    /// This class implements <see cref="IMessage"/>
    /// </summary>
    internal class Message : IMessage
    {
        /// <summary>
        /// All fields are readonly, so a message never changes after construction.
        /// </summary>
        private readonly MessageType messageType;
        private readonly string category;
        private readonly string description;
        private readonly string details;


        /// <summary>
        /// Initializes a new instance of the <see cref="Message" /> class.
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="description">The description.</param>
        /// <param name="details">The details.</param>
        internal Message(MessageType messageType, string description, string details) : this(messageType, string.Empty, description, details)
        {
        }

        /// <summary>
        /// No argument is checked. A null category is kept and matches only Clear(null), not Clear
        /// with an empty string.
        /// </summary>
        internal Message(MessageType messageType, string category, string description, string details)
        {
            this.messageType = messageType;
            this.category = category;
            this.description = description;
            this.details = details;
        }



            /// <summary>
            /// Gets the type of the message.
            /// </summary>
            /// <value>
            /// The type of the message.
            /// </value>
        public MessageType MessageType
        {
            get { return messageType; }
        }


        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public string Category
        {
            get { return category; }
        }



        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return description; }
        }


        /// <summary>
        /// Gets the details.
        /// </summary>
        /// <value>
        /// The details.
        /// </value>
        public string Details
        {
            get { return details; }
        }
    }
}
