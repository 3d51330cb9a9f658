using System;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// An accessory in the clinic's accessory list.
    /// </summary>
    [Serializable]
    public class AccessoryData
    {
        /// <summary>
        /// Gets or sets the equipment GUID.
        /// </summary>
        public Guid EquipmentGuid { get; set; }

        /// <summary>
        /// Gets or sets the description in the user's language.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the position in the list.
        /// </summary>
        public int SortOrder { get; set; }
    }
}
