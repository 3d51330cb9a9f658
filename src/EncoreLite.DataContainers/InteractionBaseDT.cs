using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The data every interaction stores.
    /// </summary>
    [Serializable]
    public abstract class InteractionBaseDT
    {
        /// <summary>
        /// Gets or sets the interaction GUID, which is also the name of the interaction's folder.
        /// </summary>
        public Guid InteractionGUID { get; set; }

        /// <summary>
        /// Gets or sets the user who created the interaction.
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the UTC time the interaction was created.
        /// </summary>
        public DateTime CreatedTime { get; set; }

        /// <summary>
        /// Gets or sets the user who last updated the interaction.
        /// </summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Gets or sets the UTC time the interaction was last updated.
        /// </summary>
        public DateTime UpdatedTime { get; set; }

        /// <summary>
        /// Gets a new summary of this interaction.
        /// </summary>
        public abstract IInteractionSummary AsInteractionSummary { get; }
    }
}
