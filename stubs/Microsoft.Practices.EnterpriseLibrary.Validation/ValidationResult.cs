// Stand-in for Enterprise Library Validation's ValidationResult (Enterprise Library is not served by NuGet here).
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// One finding of a validation.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Initializes a new result with its message.
        /// </summary>
        public ValidationResult(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message { get; private set; }
    }
}
