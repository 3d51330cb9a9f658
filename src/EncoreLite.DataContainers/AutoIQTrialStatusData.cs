using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The AutoIQ trial status of a device.
    /// </summary>
    [Serializable]
    public class AutoIQTrialStatusData
    {
        /// <summary>
        /// Gets or sets the device serial number.
        /// </summary>
        public string DeviceSerialNumber { get; set; }
    }
}
