// Stand-in for Zentevik's therapy data containers (PeriodicChannel): only the channel type this library reads.
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// A channel of samples taken at a fixed period.
    /// </summary>
    [Serializable]
    public class PeriodicChannel : Channel
    {
        /// <summary>
        /// Gets or sets what the channel holds.
        /// </summary>
        public PeriodicChannelInfo ChannelInfo { get; set; }
    }
}
