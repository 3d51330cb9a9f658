// Stand-in for Zentevik ActiveReports' report data containers (Patient): the members this library fills.
using Encore.Utilities.DataContainers;

namespace Zentevik.Obtedex.ActiveReports.DataContainers
{
    /// <summary>
    /// The patient a report is about.
    /// </summary>
    public class Patient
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
        /// Gets or sets the address.
        /// </summary>
        public AddressDC PatientAddress { get; set; }

        /// <summary>
        /// Gets or sets the home phone number.
        /// </summary>
        public string HomePhone { get; set; }

        /// <summary>
        /// Gets or sets the work phone number.
        /// </summary>
        public string WorkPhone { get; set; }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the clinic's patient ID.
        /// </summary>
        public string FacilityPatientID { get; set; }

        /// <summary>
        /// Gets or sets the offset from UTC, in minutes.
        /// </summary>
        public int PatientTimeZoneOffset { get; set; }

        /// <summary>
        /// Gets or sets the hour a therapy day starts.
        /// </summary>
        public int StartOfDayHour { get; set; }

        /// <summary>
        /// Gets or sets the LS value.
        /// </summary>
        public int LsValue { get; set; }

        /// <summary>
        /// Gets or sets the clinic.
        /// </summary>
        public Office Office { get; set; }

        /// <summary>
        /// Gets or sets the sleep doctor.
        /// </summary>
        public Physician SleepDoctor { get; set; }
    }
}
