using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The summary data of a download of therapy data from a device.
    /// </summary>
    [Serializable]
    public class DownloadInteractionData : InteractionBaseDT
    {
        /// <summary>
        /// Gets or sets the UTC time of the download.
        /// </summary>
        public DateTime InteractionTime { get; set; }

        /// <summary>
        /// Gets or sets the raw start date of the therapy data.
        /// </summary>
        public DateTime RawTherapyStartDate { get; set; }

        /// <summary>
        /// Gets or sets the raw end date of the therapy data.
        /// </summary>
        public DateTime RawTherapyEndDate { get; set; }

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
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the download holds oximetry data.
        /// </summary>
        public bool HasOximetryData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the download holds flow waveform data.
        /// </summary>
        public bool HasWaveFormData { get; set; }

        /// <summary>
        /// Gets a new download summary carrying the therapy period.
        /// </summary>
        public override IInteractionSummary AsInteractionSummary
        {
            get
            {
                return new DeviceDownloadSummary
                {
                    InteractionGuid = InteractionGUID,
                    InteractionType = InteractionTypes.Download,
                    InteractionDate = InteractionTime,
                    RawTherapyStartDate = RawTherapyStartDate,
                    RawTherapyEndDate = RawTherapyEndDate
                };
            }
        }
    }
}
