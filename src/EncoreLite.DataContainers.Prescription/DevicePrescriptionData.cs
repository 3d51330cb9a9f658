using System;

namespace EncoreLite.DataContainers.Prescription
{
    /// <summary>
    /// A device prescription: the device issued to the patient.
    /// </summary>
    [Serializable]
    public class DevicePrescriptionData : InteractionBaseDT
    {
        /// <summary>
        /// Gets or sets the serial number of the device.
        /// </summary>
        public string SerialNumber { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the date the device was issued.
        /// </summary>
        public DateTime DateIssued { get; set; }

        /// <summary>
        /// Gets a new, valid device prescription summary dated when the device was issued.
        /// </summary>
        public override IInteractionSummary AsInteractionSummary
        {
            get
            {
                return new DeviceRxSummary { InteractionGuid = InteractionGUID, InteractionType = InteractionTypes.DeviceRx, InteractionDate = DateIssued, IsValid = true };
            }
        }
    }
}
