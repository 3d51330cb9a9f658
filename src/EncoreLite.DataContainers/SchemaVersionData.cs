using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The flags stored in SchemaVersion.bin that ask for lists to be rebuilt.
    /// </summary>
    [Serializable]
    public class SchemaVersionData
    {
        /// <summary>
        /// Gets or sets a value indicating whether the device list must be rebuilt.
        /// </summary>
        public bool RefreshDeviceList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the mask list must be rebuilt.
        /// </summary>
        public bool RefreshMaskList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the accessory list must be rebuilt.
        /// </summary>
        public bool RefreshAccessoryList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the humidifier list must be rebuilt.
        /// </summary>
        public bool RefreshHumidifierList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the message list must be rebuilt.
        /// </summary>
        public bool RefreshMessageList { get; set; }
    }
}
