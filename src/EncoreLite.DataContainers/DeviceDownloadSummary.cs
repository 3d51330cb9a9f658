using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The summary of a download interaction, with the therapy period it covers.
    /// </summary>
    [Serializable]
    public class DeviceDownloadSummary : InteractionSummary
    {
        /// <summary>
        /// Gets or sets the raw start date of the therapy data.
        /// </summary>
        public DateTime RawTherapyStartDate { get; set; }

        /// <summary>
        /// Gets or sets the raw end date of the therapy data.
        /// </summary>
        public DateTime RawTherapyEndDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the download is flagged as deleted.
        /// </summary>
        public bool Deleted { get; set; }
    }
}
