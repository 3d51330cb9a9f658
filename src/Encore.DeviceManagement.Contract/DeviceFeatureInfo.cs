namespace Encore.DeviceManagement.Contract
{
    /// <summary>
    /// The features a device's firmware supports.
    /// </summary>
    public class DeviceFeatureInfo
    {
        /// <summary>
        /// Gets or sets the device ID.
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the UDF version.
        /// </summary>
        public int UDFVersion { get; set; }

        /// <summary>
        /// Gets or sets the UDF family version.
        /// </summary>
        public int UDFFamilyVersion { get; set; }

        /// <summary>
        /// Gets or sets the UDF family content version.
        /// </summary>
        public int UDFFamilyContentVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device supports patient messages.
        /// </summary>
        public bool IsPatientMessagesSupported { get; set; }
    }
}
