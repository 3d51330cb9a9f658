// Stand-in for Zentevik ActiveReports' report data containers (a physician's contact methods).
using System.Collections.Generic;

namespace Zentevik.Obtedex.ActiveReports.DataContainers
{
    /// <summary>
    /// A physician's contact values by contact method.
    /// </summary>
    public class ContactMethodCollection : Dictionary<ContactMethodType, string>
    {
        /// <summary>
        /// Sets the value of a contact method.
        /// </summary>
        public void SetValue(ContactMethodType contactMethod, string value)
        {
            this[contactMethod] = value;
        }
    }
}
