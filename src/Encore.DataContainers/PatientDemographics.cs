using System;

namespace Encore.DataContainers
{
    /// <summary>
    /// A patient's demographics with the clinic's and the sleep doctor's details, as reports take them.
    /// </summary>
    [Serializable]
    public class PatientDemographics
    {
        /// <summary>
        /// Gets or sets the patient GUID.
        /// </summary>
        public Guid PatientGUID { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the clinic's patient ID.
        /// </summary>
        public string PatientId { get; set; }

        /// <summary>
        /// Gets or sets the offset from UTC, in minutes.
        /// </summary>
        public int TimeZoneOffset { get; set; }

        /// <summary>
        /// Gets or sets the hour a therapy day starts.
        /// </summary>
        public int StartOfDayHour { get; set; }

        /// <summary>
        /// Gets or sets the LS value.
        /// </summary>
        public int LsValue { get; set; }

        /// <summary>
        /// Gets or sets the clinic name.
        /// </summary>
        public string FacilityName { get; set; }

        /// <summary>
        /// Gets or sets the clinic's first street line.
        /// </summary>
        public string FacilityAddress { get; set; }

        /// <summary>
        /// Gets or sets the clinic's second street line.
        /// </summary>
        public string FacilityAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the clinic's city.
        /// </summary>
        public string FacilityCity { get; set; }

        /// <summary>
        /// Gets or sets the clinic's state.
        /// </summary>
        public string FacilityState { get; set; }

        /// <summary>
        /// Gets or sets the clinic's postal code.
        /// </summary>
        public string FacilityPostalCode { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's first street line.
        /// </summary>
        public string SleepDoctorAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's second street line.
        /// </summary>
        public string SleepDoctorAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's city.
        /// </summary>
        public string SleepDoctorCity { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's e-mail address.
        /// </summary>
        public string SleepDoctorEmail { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's first name.
        /// </summary>
        public string SleepDoctorFirstName { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's group practice.
        /// </summary>
        public string SleepDoctorGroupPractice { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's last name.
        /// </summary>
        public string SleepDoctorLastName { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's phone number.
        /// </summary>
        public string SleepDoctorPhone { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's postal code.
        /// </summary>
        public string SleepDoctorPostal { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's state.
        /// </summary>
        public string SleepDoctorState { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's title.
        /// </summary>
        public string SleepDoctorTitle { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's fax number.
        /// </summary>
        public string SleepDoctorFax { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor's country.
        /// </summary>
        public string SleepDoctorCountry { get; set; }
    }
}
