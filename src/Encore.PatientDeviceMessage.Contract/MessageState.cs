namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// The states of a patient message.
    /// </summary>
    public enum MessageState
    {
        New
    }
}
