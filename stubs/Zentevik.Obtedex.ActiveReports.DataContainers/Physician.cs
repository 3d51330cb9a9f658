// Stand-in for Zentevik ActiveReports' report data containers (Physician): the members this library fills.
using Encore.Utilities.DataContainers;

namespace Zentevik.Obtedex.ActiveReports.DataContainers
{
    /// <summary>
    /// The physician named on a report.
    /// </summary>
    public class Physician
    {
        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the group practice.
        /// </summary>
        public string GroupPractice { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        public AddressDC Address { get; set; }

        /// <summary>
        /// Gets the ways to contact the physician.
        /// </summary>
        public ContactMethodCollection ContactMethods { get; } = new ContactMethodCollection();
    }
}
