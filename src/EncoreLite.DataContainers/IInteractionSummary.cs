using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The summary of an interaction that a patient keeps in its interaction list.
    /// </summary>
    public interface IInteractionSummary
    {
        /// <summary>
        /// Gets the interaction GUID, which is also the name of the interaction's folder.
        /// </summary>
        Guid InteractionGuid { get; }

        /// <summary>
        /// Gets the kind of interaction.
        /// </summary>
        InteractionTypes InteractionType { get; }

        /// <summary>
        /// Gets the date the interaction happened.
        /// </summary>
        DateTime InteractionDate { get; }
    }
}
