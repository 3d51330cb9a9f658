using System;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// A device in the clinic's device list.
    /// </summary>
    [Serializable]
    public class DeviceData
    {
        /// <summary>
        /// Gets or sets a value indicating whether the device is active.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the device code of the device definition.
        /// </summary>
        public string DeviceCode { get; set; }

        /// <summary>
        /// Gets or sets the equipment GUID.
        /// </summary>
        public Guid EquipmentGuid { get; set; }

        /// <summary>
        /// Gets or sets the position in the list.
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// Gets or sets the description in the user's language.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device is supported in the clinic's country.
        /// </summary>
        public bool SupportedInCountry { get; set; }
    }
}
