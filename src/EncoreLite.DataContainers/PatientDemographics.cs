using System;
using Encore.Utilities.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A patient's demographics as EncoreLite stores them.
    /// </summary>
    [Serializable]
    public class PatientDemographics
    {
        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the home phone number.
        /// </summary>
        public string HomePhone { get; set; }

        /// <summary>
        /// Gets or sets the work phone number.
        /// </summary>
        public string WorkPhone { get; set; }

        /// <summary>
        /// Gets or sets the cell phone number.
        /// </summary>
        public string CellPhone { get; set; }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the clinic's patient ID.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        public AddressDC Address { get; set; } = new AddressDC();

        /// <summary>
        /// Gets or sets the patient's LS value; 0 means the clinic's value applies.
        /// </summary>
        public int LSValue { get; set; }

        /// <summary>
        /// Gets or sets the GUID of the patient's physician.
        /// </summary>
        public Guid PhysicianGuid { get; set; }

        /// <summary>
        /// Gets a new Encore demographics object carrying this patient's name and ID.
        /// </summary>
        public Encore.DataContainers.PatientDemographics AsPatientDemographics
        {
            get
            {
                return new Encore.DataContainers.PatientDemographics { FirstName = FirstName, LastName = LastName, PatientId = Id };
            }
        }
    }
}
