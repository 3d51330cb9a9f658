namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The kinds of interaction a patient can have.
    /// </summary>
    public enum InteractionTypes
    {
        Download,
        DeviceRx,
        AccessoryRx,
        MaskRx,
        HumidifierRx,
        PerformanceCheckCode,
        PatientMessage
    }
}
