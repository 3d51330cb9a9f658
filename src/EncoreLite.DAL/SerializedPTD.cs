/*
 * Reads the downloaded therapy data file from the given folder, decompresses it with GZip and
 * deserializes it into PTD. Save is overridden to do nothing.
 */
using Encore.DAL.Serialization;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;
using EncoreLite.DataContainers;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Signal and Event data handler
    /// </summary>
    public class SerializedPTD : DALBase<ImEncoreVersioned>
    {
        private const string FILENAME = "Download.PTD.bin";

        public SerializedPTD(string dataPath)
            : base(dataPath, FILENAME) { }

        /// <summary>
        /// Stays null until Load has run.
        /// </summary>
        public PatientTherapyDeviceData PTD { get; private set; }

        public override void Load()
        {
            base.Load();
            // The decompressed bytes replace the stored ones in Data, so the deserializer on the
            // next line reads the uncompressed form.
            Data.SerializedData = Compression.Compression.Decompress(Data.SerializedData, Compression.CompressionTypes.NetGZip);
            EncoreTypeSerializer.DeSerializePTD(Data, out PatientTherapyDeviceData pd);
            PTD = pd;
        }
        /// <summary>
        /// We do not want to save signal and event data
        /// </summary>
        public override void Save()
        {
        }
    }
}
