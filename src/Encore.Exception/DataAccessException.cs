namespace Encore.Exception
{
    /// <summary>
    /// An error while reading or writing data.
    /// </summary>
    public class DataAccessException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance with a message and the exception that caused it.
        /// </summary>
        public DataAccessException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
