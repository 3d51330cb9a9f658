using System;
using System.Collections.Generic;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The channel files of a download, stored in Download.PTD.Channels.bin.
    /// </summary>
    [Serializable]
    public class ChannelListData
    {
        /// <summary>
        /// Gets the channel-set number of each channel file, by channel file GUID.
        /// </summary>
        public Dictionary<Guid, uint> Channels { get; } = new Dictionary<Guid, uint>();
    }
}
