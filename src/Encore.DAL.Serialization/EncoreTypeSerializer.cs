using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace Encore.DAL.Serialization
{
    /// <summary>
    /// Reads therapy data objects back from their serialized (already decompressed) form.
    /// </summary>
    public static class EncoreTypeSerializer
    {
        /// <summary>
        /// Reads a patient therapy device data object.
        /// </summary>
        public static void DeSerializePTD(ImEncoreVersioned data, out PatientTherapyDeviceData ptd)
        {
            ptd = (PatientTherapyDeviceData)Deserialize(data);
        }

        /// <summary>
        /// Reads a list of channels.
        /// </summary>
        public static void DeSerializeChannels(ImEncoreVersioned data, out List<Channel> channels)
        {
            channels = (List<Channel>)Deserialize(data);
        }

        private static object Deserialize(ImEncoreVersioned data)
        {
            // The stream only wraps the stored bytes, so they must already be decompressed.
            using (var stream = new MemoryStream(data.SerializedData))
            {
                // Every type named in the stream goes through EncoreTypeBinder. A refused type
                // throws SerializationException; a different allowed type makes the caller's cast
                // throw InvalidCastException.
                return new BinaryFormatter { Binder = new EncoreTypeBinder() }.Deserialize(stream);
            }
        }
    }
}
