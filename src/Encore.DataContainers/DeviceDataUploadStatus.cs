namespace Encore.DataContainers
{
    /// <summary>
    /// The result of reading therapy data from a device's card or a download folder.
    /// </summary>
    public enum DeviceDataUploadStatus
    {
        NoData,
        PhaseData,
        Complete,
        Fail
    }
}
