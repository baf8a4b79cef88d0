using System;
using System.Runtime.Remoting;
using System.Runtime.Serialization;

using BrateTor.SimNCApiBasics;

namespace BrateTor
{
    /// <summary>
    /// The SimNC exception basis.
    /// </summary>
    public class SimNCException : Exception
    {
        private BSInfo m_info;

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SimNCException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The key "BSInfo" must match the one written in GetObjectData, or deserialization
            // fails to find the value.
            m_info = (BSInfo)info.GetValue("BSInfo", typeof(BSInfo));
        }

        /// <summary>
        /// This constructor creates an exception from an EResult information.
        /// </summary>
        /// <param name = "info">This member is available within <see cref="BrateTor.SimNCException.Info"/>; its text, which starts with the error code followed by a newline, becomes the message.</param>
        public SimNCException(BSInfo info) : base(info.Text)
        {
            // Info is only non-null for exceptions built from a BSInfo; every other constructor
            // leaves it null.
            m_info = info;
        }

        /// <summary>
        /// This constructor creates an exception with a message and an inner exception.
        /// </summary>
        /// <param name = "message">This member is available within <see cref="BrateTor.SimNCException.Message"/>.</param>
        /// <param name = "innerException">This member is available within <see cref="BrateTor.SimNCException.InnerException"/>.</param>
        public SimNCException(string message, Exception innerException) : base(message, innerException)
        {
            m_info = null;
        }

        /// <summary>
        /// The constructor where only messageText is specified
        /// </summary>
        /// <param name="message">The 'message'.</param>
        public SimNCException(string message) : base(message)
        {
            m_info = null;
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public SimNCException() : base()
        {
            m_info = null;
        }

        /// <summary>
        /// The detailed information about an exception. The information is only available if the exception construction detected a <see cref="BrateTor.SimNCApiBasics.EResult"/> error or the exception was forwarded by the API.
        /// </summary>
        public BSInfo Info { get { return m_info; } }

        /// <summary>
        /// Serialization/Deserialization within 'GetObjectData'
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);
            // Written under the same "BSInfo" key that the deserialization constructor reads.
            info.AddValue("BSInfo", m_info, typeof(BSInfo));
        }
    }
}
