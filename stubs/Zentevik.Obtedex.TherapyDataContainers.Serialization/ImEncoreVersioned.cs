// Stand-in for Zentevik's therapy data containers (ImEncoreVersioned): the serialized form of a therapy data object.
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.Serialization
{
    /// <summary>
    /// A therapy data object in serialized form.
    /// </summary>
    [Serializable]
    public class ImEncoreVersioned
    {
        /// <summary>
        /// Gets or sets the serialized (GZip-compressed on disk) object.
        /// </summary>
        public byte[] SerializedData { get; set; }
    }
}
