using EncoreLite.DataContainers;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Interface utilized to define an service that supports the reading and writing of
    /// data container <see cref="InteractionData"/>.
    /// </summary>
    public interface IInteractionManager
    {
        /// <summary>
        /// Path to the file.
        /// </summary>
        string DataPath { get; }

        /// <summary>
        /// Does the path exist.
        /// </summary>
        bool PathExists { get; }

        /// <summary>
        /// Name of the file.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Does the file exists.
        /// </summary>
        bool FileExists { get; }

        /// <summary>
        /// The container that Load fills and Save writes.
        /// </summary>
        InteractionBaseDT InteractionData { get; }

        IInteractionSummary InteractionSummary { get; }
        /// <summary>
        /// Load the data container.
        /// </summary>
        void Load();

        /// <summary>
        /// Save the data container.
        /// </summary>
        void Save();

        /// <summary>
        /// Delete the file.
        /// </summary>
        void Delete();
    }
}
