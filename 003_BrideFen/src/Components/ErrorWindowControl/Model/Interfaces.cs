namespace BrideFen.Components.ErrorWindowControl.Model
{
    /// <summary>
    /// This interface provides possibilities to show the error window
    /// </summary>
    public interface IErrorWindowManager
    {
        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        /// <value>
        /// The presenter.
        /// </value>
        IErrorWindowPresenter Presenter { get; set; }
    }


    /// <summary>
    /// An interface of the presenter displaying the error messages in the GUI
    /// </summary>
    public interface IErrorWindowPresenter
    {
        /// <summary>
        /// Adds a message.
        /// </summary>
        /// <param name="message">A message.</param>
        void AddMessage(IMessage message);

        /// <summary>
        /// Clears all messages.
        /// </summary>
        void Clear();

        /// <summary>
        /// Clears all messages with regards to a given categiry.
        /// </summary>
        /// <param name="category">A category.</param>
        void Clear(string category);


        /// <summary>
        /// Filters only the messages with regards to the given category.
        /// </summary>
        /// <param name="category">A category.</param>
        void Filter(string category);


        /// <summary>
        /// Clears any filter settings.
        /// </summary>
        void ClearFilter();


        /// <summary>
        /// Gets the number of stored messages.
        /// </summary>
        /// <returns></returns>
        int GetNumberMessages();
    }


    /// <summary>
    /// An interface for an error message
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Gets the type of the message.
        /// </summary>
        /// <value>
        /// The type of the message.
        /// </value>
        MessageType MessageType { get; }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        string Category { get; }


        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; }


        /// <summary>
        /// Gets the details.
        /// </summary>
        /// <value>
        /// The details.
        /// </value>
        string Details { get; }
    }
}
