// Stand-in for Zentevik's therapy data containers (PeriodicChannelTypes): the channel types this library checks.
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// The types of periodic channel.
    /// </summary>
    public enum PeriodicChannelTypes
    {
        pctOximetry,
        pctFlow
    }
}
