using System.Collections.Generic;
using Encore.DAL.Serialization;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using EncoreLite.DataContainers;
using System;

namespace EncoreLite.DAL
{
    public class SerializedPTDChannelList : DALBase<ChannelListData>
    {
        private const string FILENAME = "Download.PTD.Channels.bin";

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializedPTDChannelList"/> class.
        /// </summary>
        /// <param name="dataPath">The data path.</param>
        public SerializedPTDChannelList(string dataPath)
            : base(dataPath, FILENAME)
        {
            PTDChannels = new Dictionary<uint, List<Channel>>();
        }

        /// <summary>
        /// Gets a collection of PTD Channels.
        /// </summary>
        public IDictionary<uint, List<Channel>> PTDChannels { get; private set; }

        /// <summary>
        /// Reads channels from file.
        /// </summary>
        public override void Load()
        {
            base.Load();
            PTDChannels.Clear();
            // Guids whose channel file is missing are collected here and removed after the loop.
            // Removing them from Data.Channels while it is being enumerated would throw.
            var guidsToRemove = new List<Guid>();
            foreach (var item in Data.Channels)
            {
                var channelFile = new SerializedPTDChannel(DataPath, item.Key);
                if (channelFile.FileExists)
                {
                    channelFile.Load();
                    // The uint value becomes the key here, so two Data.Channels entries with the
                    // same uint value make Add throw and stop the load.
                    PTDChannels.Add(item.Value, channelFile.ChannelList);
                }
                else
                {
                    guidsToRemove.Add(item.Key);
                }
            }

            if (guidsToRemove.Count > 0)
            {
                foreach (var i in guidsToRemove)
                {
                    Data.Channels.Remove(i);
                }
            }
        }
        /// <summary>
        /// We do not want to save Channels in Encore.
        /// </summary>
        public override void Save()
        {
        }

    }
}
