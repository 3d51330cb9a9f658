// Stand-in for Encore's media controller (device card reader). The card format itself is not rebuilt:
// a card image here holds what Download.PTD.bin holds, the GZip of the serialized therapy data.
using System;
using System.IO;
using Compression;
using Encore.DAL.Serialization;
using Encore.DataContainers;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace Encore.MediaController.Common
{
    /// <summary>
    /// Reads card data saved on disk.
    /// </summary>
    public static class MediaControllerUtilities
    {
        /// <summary>
        /// Reads a card image (btImage: the file at path) or unpacked card data (btPackedData: the first file
        /// in the folder path/leaf) into therapy data; Complete when read, else Fail with nulls.
        /// </summary>
        public static DeviceDataUploadStatus ReadCardDataFromDisk(string path, MCTransportTypes transportType, string leaf,
            out PatientTherapyDeviceData ptd, out byte[] raw)
        {
            ptd = null;
            raw = null;
            try
            {
                string fileName = transportType == MCTransportTypes.btImage ? path : Directory.GetFiles(Path.Combine(path, leaf))[0];
                byte[] cardData = File.ReadAllBytes(fileName);
                var serialized = new ImEncoreVersioned { SerializedData = Compression.Compression.Decompress(cardData, CompressionTypes.NetGZip) };
                EncoreTypeSerializer.DeSerializePTD(serialized, out ptd);
                raw = cardData;
                return DeviceDataUploadStatus.Complete;
            }
            catch (System.Exception)
            {
                return DeviceDataUploadStatus.Fail;
            }
        }
    }
}
