using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A performance-check code interaction.
    /// </summary>
    [Serializable]
    public class PerformanceCheckCodeData : InteractionBaseDT
    {
        /// <summary>
        /// Gets a new summary of this interaction, dated when it was created.
        /// </summary>
        public override IInteractionSummary AsInteractionSummary
        {
            get
            {
                return new InteractionSummary { InteractionGuid = InteractionGUID, InteractionType = InteractionTypes.PerformanceCheckCode, InteractionDate = CreatedTime };
            }
        }
    }
}
