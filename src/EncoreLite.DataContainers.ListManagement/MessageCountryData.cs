using System;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// Whether a patient message is supported in a country.
    /// </summary>
    [Serializable]
    public class MessageCountryData
    {
        /// <summary>
        /// Gets or sets the ISO 3166 alpha-3 country code.
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the message is supported there.
        /// </summary>
        public bool Supported { get; set; }
    }
}
