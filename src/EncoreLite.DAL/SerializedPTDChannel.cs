using System.Collections.Generic;
using Encore.DAL.Serialization;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;
using System;
using EncoreLite.DataContainers;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Each channel id gets its own file, named from the Guid's default string form plus ".bin",
    /// for example "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx.bin".
    /// </summary>
    public class SerializedPTDChannel : DALBase<ImEncoreVersioned>
    {
        /// <summary>
        /// The channel file extension.
        /// </summary>
        private const string CHANNEL_FILEEXTENSION = ".bin";

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializedPTDChannel"/> class.
        /// </summary>
        /// <param name="dataPath">The data path.</param>
        /// <param name="channelId">The channel id.</param>
        public SerializedPTDChannel(string dataPath, Guid channelId)
            : base(dataPath, string.Concat(channelId.ToString(), CHANNEL_FILEEXTENSION))
        {
            // Starts empty so ChannelList is never null before Load runs.
            ChannelList = new List<Channel>();
        }

        /// <summary>
        /// Gets or sets the channel list.
        /// </summary>
        /// <value>
        /// The channel list.
        /// </value>
        public List<Channel> ChannelList { get; private set; }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public override void Load()
        {
            base.Load();
            // The bytes are GZip-compressed and are decompressed in place before the channels are
            // read.
            Data.SerializedData = Compression.Compression.Decompress(Data.SerializedData, Compression.CompressionTypes.NetGZip);
            EncoreTypeSerializer.DeSerializeChannels(Data, out List<Channel> cList);
            // Load replaces the list instead of appending to it.
            ChannelList = cList;
        }

        /// <summary>
        /// Save not supported
        /// </summary>
        public override void Save()
        {
        }
    }
}
