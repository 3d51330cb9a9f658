using System;
using System.Collections.Generic;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// A device of the master device list, as its device definition describes it.
    /// </summary>
    [Serializable]
    public class MasterDeviceData
    {
        /// <summary>
        /// Gets or sets the device code.
        /// </summary>
        public string DeviceCode { get; set; }

        /// <summary>
        /// Gets or sets the device category (Sleep or Vent).
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// Gets the transport types the device supports.
        /// </summary>
        public List<string> SupportedTransportTypes { get; } = new List<string>();

        /// <summary>
        /// Gets the modes the device supports.
        /// </summary>
        public List<string> SupportedModes { get; } = new List<string>();

        /// <summary>
        /// Gets the countries where the device is or is not supported.
        /// </summary>
        public List<DeviceCountryData> CountryData { get; } = new List<DeviceCountryData>();
    }
}
