// Stand-in for Encore's media controller (device card reader): the ways card data is stored.
namespace Encore.MediaController.Common
{
    /// <summary>
    /// How the data of a device's card is stored on disk.
    /// </summary>
    public enum MCTransportTypes
    {
        btImage,
        btPackedData
    }
}
