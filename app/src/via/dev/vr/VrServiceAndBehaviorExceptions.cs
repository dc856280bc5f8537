using System;

namespace via.dev.vr
{
    /// <summary>
    /// Exception thrown when a VrServiceObject encounters an exception.
    /// Intended to be used when an unknown state occurs while running a device object.
    /// </summary>
    public abstract class VrServiceException : VrException
    {
        #region Constructors
        /// <summary>
        /// Constructer with no message or inner exception provided.
        /// </summary>
        public VrServiceException()
            : base()
        { }

        /// <summary>
        /// Constructer that allows for a custom error message.
        /// </summary>
        /// <param name="message">Custom error message</param>
        public VrServiceException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor that allows for a standard/general error message along with
        /// a detailed message about next actions the service may attempt to execute.
        /// </summary>
        /// <param name="baseMessage">General message about an error.</param>
        /// <param name="additionalMessage">Specific message about next actions the service may attempt to execute.</param>
        public VrServiceException(string baseMessage, string additionalMessage)
            : base(baseMessage, additionalMessage)
        { }
        #endregion // Constructors
    }

    /// <summary>
    /// Exception thrown when a VrBehaviorObject encounters an exception.
    /// Intended to be used when a static error occurs while running a device object
    /// (e.g. an unrecognized command was sent.)
    /// </summary>
    public abstract class VrBehaviorException : VrException
    {
        #region Constructors

        /// <summary>
        /// Constructer with no message or inner exception provided.
        /// </summary>
        public VrBehaviorException()
            : base()
        { }

        /// <summary>
        /// Constructer that allows for a custom error message.
        /// </summary>
        /// <param name="message">Custom error message</param>
        public VrBehaviorException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor that allows for a standard/general error message along with
        /// a detailed message about next actions the service may attempt to execute.
        /// </summary>
        /// <param name="baseMessage">General message about an error.</param>
        /// <param name="additionalMessage">Specific message about next actions the service may attempt to execute.</param>
        public VrBehaviorException(string baseMessage, string additionalMessage)
            : base(baseMessage, additionalMessage)
        { }

        #endregion // Constructors
    }
}
