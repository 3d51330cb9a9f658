using System;

namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// A message shown to the patient on the device.
    /// </summary>
    [Serializable]
    public class Message
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string MessageText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the message pre-empts others.
        /// </summary>
        public bool PreemptiveMessage { get; set; }

        /// <summary>
        /// Gets or sets the message ID.
        /// </summary>
        public int MessageID { get; set; }

        /// <summary>
        /// Gets or sets the kind of message.
        /// </summary>
        public MessageType MessageType { get; set; }

        /// <summary>
        /// Gets or sets the state of the message.
        /// </summary>
        public MessageState MessageState { get; set; }
    }
}
