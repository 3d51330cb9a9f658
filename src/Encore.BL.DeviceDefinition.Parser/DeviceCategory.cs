namespace Encore.BL.DeviceDefinition.Parser
{
    /// <summary>
    /// The categories of device.
    /// </summary>
    public enum DeviceCategory
    {
        Sleep,
        Vent
    }
}
