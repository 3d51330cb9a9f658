using System;
using System.Collections.Generic;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The data stored in a patient's Patient.bin.
    /// </summary>
    [Serializable]
    public class PatientData
    {
        /// <summary>
        /// Gets or sets the patient GUID, which is also the name of the patient's folder.
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the interaction dates were already checked.
        /// </summary>
        public bool DateRangeFiltered { get; set; }

        /// <summary>
        /// Gets or sets the user who created the patient.
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the UTC time the patient was created.
        /// </summary>
        public DateTime CreatedTime { get; set; }

        /// <summary>
        /// Gets or sets the user who last updated the patient.
        /// </summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Gets or sets the UTC time the patient was last updated.
        /// </summary>
        public DateTime UpdatedTime { get; set; }

        /// <summary>
        /// Gets or sets the patient's demographics.
        /// </summary>
        public PatientDemographics Demographics { get; set; } = new PatientDemographics();

        /// <summary>
        /// Gets the summaries of the patient's interactions by interaction GUID.
        /// </summary>
        public Dictionary<Guid, IInteractionSummary> Interactions { get; } = new Dictionary<Guid, IInteractionSummary>();
    }
}
