// Stand-in for Enterprise Library Validation's ValidationResults (Enterprise Library is not served by NuGet here).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The results of a validation; valid when there are none.
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> _results = new List<ValidationResult>();

        /// <summary>
        /// Gets a value indicating whether the validation found nothing.
        /// </summary>
        public bool IsValid
        {
            get { return _results.Count == 0; }
        }

        /// <summary>
        /// Gets the number of results.
        /// </summary>
        public int Count
        {
            get { return _results.Count; }
        }

        /// <summary>
        /// Adds a result.
        /// </summary>
        public void AddResult(ValidationResult result)
        {
            _results.Add(result);
        }

        /// <summary>
        /// Returns an enumerator over the results.
        /// </summary>
        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return _results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _results.GetEnumerator();
        }
    }
}
