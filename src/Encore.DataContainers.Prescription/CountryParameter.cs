namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// Whether a device definition supports a country ("*" for every country).
    /// </summary>
    public class CountryParameter
    {
        /// <summary>
        /// Gets or sets the ISO 3166 alpha-3 country code, or "*".
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device is supported there.
        /// </summary>
        public bool Supported { get; set; }
    }
}
