// Stand-in for Zentevik ActiveReports' report data containers (Office): the members this library fills.
using Encore.Utilities.DataContainers;

namespace Zentevik.Obtedex.ActiveReports.DataContainers
{
    /// <summary>
    /// The clinic a report comes from.
    /// </summary>
    public class Office
    {
        /// <summary>
        /// Gets or sets the clinic name.
        /// </summary>
        public string FacilityName { get; set; }

        /// <summary>
        /// Gets or sets the clinic address.
        /// </summary>
        public AddressDC OfficeAddress { get; set; }
    }
}
