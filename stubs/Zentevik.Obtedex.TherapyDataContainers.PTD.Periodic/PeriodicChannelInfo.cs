// Stand-in for Zentevik's therapy data containers (the periodic channel's information).
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// Describes a periodic channel.
    /// </summary>
    [Serializable]
    public class PeriodicChannelInfo
    {
        /// <summary>
        /// Gets or sets the type of the channel.
        /// </summary>
        public PeriodicChannelTypes ChannelType { get; set; }
    }
}
