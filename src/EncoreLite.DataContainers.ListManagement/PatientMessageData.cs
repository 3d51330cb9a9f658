using System;
using System.Collections.Generic;
using Encore.PatientDeviceMessage.Contract;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// A patient message of the patient message list, with the countries it applies to.
    /// </summary>
    [Serializable]
    public class PatientMessageData
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public Message message { get; set; }

        /// <summary>
        /// Gets or sets the countries where the message is or is not supported.
        /// </summary>
        public List<MessageCountryData> CountryData { get; set; }
    }
}
