using System;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// Whether a device is supported in a country ("*" for every country). Equal when both members are equal.
    /// </summary>
    [Serializable]
    public class DeviceCountryData
    {
        /// <summary>
        /// Gets or sets the ISO 3166 alpha-3 country code, or "*".
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device is supported there.
        /// </summary>
        public bool Supported { get; set; }

        /// <summary>
        /// Determines whether the given object has the same country code and support.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DeviceCountryData;
            return other != null && other.CountryCode == CountryCode && other.Supported == Supported;
        }

        /// <summary>
        /// Gets a hash code from the country code and support.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(CountryCode, Supported);
        }
    }
}
