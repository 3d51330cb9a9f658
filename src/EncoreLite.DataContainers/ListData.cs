using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A patient's entry in the patient list.
    /// </summary>
    [Serializable]
    public class ListData
    {
        /// <summary>
        /// Gets or sets the first line of the address.
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Gets or sets the cell phone number.
        /// </summary>
        public string CellPhone { get; set; }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        public string EMail { get; set; }

        /// <summary>
        /// Gets or sets the home phone number.
        /// </summary>
        public string HomePhone { get; set; }

        /// <summary>
        /// Gets or sets the display name ("Last, First").
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the clinic's patient ID.
        /// </summary>
        public string PatientID { get; set; }

        /// <summary>
        /// Gets or sets the patient GUID.
        /// </summary>
        public Guid GUID { get; set; }
    }
}
