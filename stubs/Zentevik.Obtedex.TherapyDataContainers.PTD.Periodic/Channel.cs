// Stand-in for Zentevik's therapy data containers (Channel): the base of the channels a download holds.
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// A channel of therapy data.
    /// </summary>
    [Serializable]
    public class Channel
    {
    }
}
