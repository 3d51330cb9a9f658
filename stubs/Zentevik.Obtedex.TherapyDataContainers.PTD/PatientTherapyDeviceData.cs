// Stand-in for Zentevik's therapy data containers (PatientTherapyDeviceData): only the members this library reads.
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// The therapy data read from a device.
    /// </summary>
    [Serializable]
    public class PatientTherapyDeviceData
    {
        /// <summary>
        /// Gets or sets the start of the therapy period.
        /// </summary>
        public DateTime StartRange { get; set; }

        /// <summary>
        /// Gets or sets the end of the therapy period.
        /// </summary>
        public DateTime EndRange { get; set; }

        /// <summary>
        /// Gets or sets the device model number.
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>
        /// Gets or sets the device serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the device firmware version.
        /// </summary>
        public string DeviceFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the channel sets by channel-set number.
        /// </summary>
        public IDictionary<uint, List<Channel>> ChannelSets { get; set; }
    }
}
