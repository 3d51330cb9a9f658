using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The assignment of a device serial number to a patient.
    /// </summary>
    [Serializable]
    public class DeviceSerialNumberUsageTrackingData
    {
        /// <summary>
        /// Gets or sets the device serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the GUID of the patient the device was issued to.
        /// </summary>
        public Guid PatientGUID { get; set; }

        /// <summary>
        /// Gets or sets the date the device was issued.
        /// </summary>
        public DateTime IssuedDate { get; set; }
    }
}
