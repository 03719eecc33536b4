namespace Dorrevia.HECTArch.AppLayer
{
    /// <summary>
    /// Abstract base for request/response command data (i.e. the data encapsulated in a <see cref="AppLayerPDU"/>). 
    /// </summary>
    /// <remarks>Each application layer command has a corresponding request/response data type (i.e. a type inheriting from this class).</remarks>
    public abstract class CommandData
    {
        private readonly bool m_isRequest;
        private readonly AppLayerCommand m_command;

        private int m_responseTimeMs = -1;

        /// <summary>Constructor.</summary>
        /// <param name="isRequest">Whether or not this is a request. If <see langword="false"/>, this instance is a response.</param>
        /// <param name="command">The command of this request/response.</param>
        protected CommandData(bool isRequest, AppLayerCommand command)
        {
            m_isRequest = isRequest;
            m_command = command;
        }

        /// <summary>Gets whether or not this instance is a request.</summary>
        public bool IsRequest
        {
            get { return m_isRequest; }
        }

        /// <summary>Gets whether or not this instance is a response.</summary>
        public bool IsResponse
        {
            get { return !m_isRequest; }
        }

        /// <summary>Gets the app. layer command identified by this request/response.</summary>
        public AppLayerCommand Command
        {
            get { return m_command; }
        }

        /// <summary>Gets the response time (ms) of the associated <see cref="AppLayerPDU"/>.</summary>
        /// <value>Value will be a negative number if this instance is not a response or has not successfully been exchanged with a peer.</value>
        public int ResponseTimeMs
        {
            get { return m_responseTimeMs; }
        }

        internal void SetResponseTimeMs(int responseTimeMs)
        {
            m_responseTimeMs = responseTimeMs;
        }
    }

    /// <summary>Abstract base class for implementations of <see cref="CommandData"/> that represent requests.</summary>
    public abstract class RequestCommandData : CommandData
    {
        /// <summary>Constructor.</summary>
        /// <param name="command">The command for the request.</param>
        protected RequestCommandData(AppLayerCommand command)
            : base(true, command)
        {
        }
    }

    /// <summary>Abstract base class for implementations of <see cref="CommandData"/> that represent responses to requests.</summary>
    /// <typeparam name="TRequestCommandData">Implementation if <see cref="RequestCommandData"/> that represents the associated request.</typeparam>
    public abstract class ResponseCommandData<TRequestCommandData> : CommandData where TRequestCommandData : RequestCommandData
    {
        private readonly TRequestCommandData m_request;

        /// <summary>Constructor.</summary>
        /// <param name="request">The associated request.</param>
        protected ResponseCommandData(TRequestCommandData request)
            : base(false, request.Command)
        {
            m_request = request;
        }

        /// <summary>Gets the request of this response.</summary>
        public TRequestCommandData RequestCommandData
        {
            get { return m_request; }
        }
    }

}
