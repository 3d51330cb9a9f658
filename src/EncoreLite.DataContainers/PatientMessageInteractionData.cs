using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A patient message interaction.
    /// </summary>
    [Serializable]
    public class PatientMessageInteractionData : InteractionBaseDT
    {
        /// <summary>
        /// Gets or sets the UTC time of the interaction.
        /// </summary>
        public DateTime InteractionTime { get; set; }

        /// <summary>
        /// Gets a new summary of this interaction, dated at its interaction time.
        /// </summary>
        public override IInteractionSummary AsInteractionSummary
        {
            get
            {
                return new InteractionSummary { InteractionGuid = InteractionGUID, InteractionType = InteractionTypes.PatientMessage, InteractionDate = InteractionTime };
            }
        }
    }
}
