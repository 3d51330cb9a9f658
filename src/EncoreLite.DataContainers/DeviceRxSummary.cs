using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The summary of a device prescription interaction.
    /// </summary>
    [Serializable]
    public class DeviceRxSummary : InteractionSummary
    {
        /// <summary>
        /// Gets or sets a value indicating whether the prescription could be loaded.
        /// </summary>
        public bool IsValid { get; set; }
    }
}
