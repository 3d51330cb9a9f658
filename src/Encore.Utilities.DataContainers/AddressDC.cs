using System;

namespace Encore.Utilities.DataContainers
{
    /// <summary>
    /// A postal address.
    /// </summary>
    [Serializable]
    public class AddressDC
    {
        /// <summary>
        /// Gets or sets the first street line.
        /// </summary>
        public string Street1 { get; set; }

        /// <summary>
        /// Gets or sets the second street line.
        /// </summary>
        public string Street2 { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the ISO 3166 alpha-3 country code.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the country name.
        /// </summary>
        public string CountryName { get; set; }
    }
}
