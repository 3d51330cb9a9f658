using System;

namespace EncoreLite.DataContainers.Prescription
{
    /// <summary>
    /// An accessory prescription.
    /// </summary>
    [Serializable]
    public class AccessoryPrescriptionData : InteractionBaseDT
    {
        /// <summary>
        /// Gets or sets the entity ID (the interaction GUID as text).
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Gets a new summary of this prescription, dated when it was created.
        /// </summary>
        public override IInteractionSummary AsInteractionSummary
        {
            get
            {
                return new InteractionSummary { InteractionGuid = InteractionGUID, InteractionType = InteractionTypes.AccessoryRx, InteractionDate = CreatedTime };
            }
        }
    }
}
