using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The plain summary of an interaction.
    /// </summary>
    [Serializable]
    public class InteractionSummary : IInteractionSummary
    {
        /// <summary>
        /// Gets or sets the interaction GUID.
        /// </summary>
        public Guid InteractionGuid { get; set; }

        /// <summary>
        /// Gets or sets the kind of interaction.
        /// </summary>
        public InteractionTypes InteractionType { get; set; }

        /// <summary>
        /// Gets or sets the date the interaction happened.
        /// </summary>
        public DateTime InteractionDate { get; set; }
    }
}
