using System;

namespace Encore.Exception
{
    /// <summary>
    /// An error in the program's own processing.
    /// </summary>
    public class EncoreNetException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance with a message.
        /// </summary>
        public EncoreNetException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance with a message and the type that raised it.
        /// </summary>
        public EncoreNetException(string message, Type source)
            : base(message)
        {
            Source = source == null ? null : source.FullName;
        }
    }
}
