namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// The kinds of patient message.
    /// </summary>
    public enum MessageType
    {
        Canned
    }
}
