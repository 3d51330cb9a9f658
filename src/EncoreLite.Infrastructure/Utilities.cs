using System;
using System.IO;
using Encore.DataContainers;

namespace EncoreLite.Infrastructure
{
    /// <summary>
    /// The folders, user and clinic defaults the data access classes work with.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The folder that holds this library and the master files shipped beside it.
        /// </summary>
        private static readonly string s_libraryFolder = Path.GetDirectoryName(typeof(Utilities).Assembly.Location);

        /// <summary>
        /// Gets or sets the root folder of every data file and of the patient folders.
        /// </summary>
        public static string DataFolderPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EncoreLite", "Data");

        /// <summary>
        /// Gets or sets the folder of the equipment master list and its schema.
        /// </summary>
        public static string EquipmentMasterListPath { get; set; } = Path.Combine(s_libraryFolder, "Data", "EquipmentMaster");

        /// <summary>
        /// Gets or sets the folder of the device definitions.
        /// </summary>
        public static string DeviceDefinitionPath { get; set; } = Path.Combine(s_libraryFolder, "Data", "DeviceDefinitions");

        /// <summary>
        /// Gets or sets the folder of the patient message master list.
        /// </summary>
        public static string PatientMessaegesDefinitionPath { get; set; } = Path.Combine(s_libraryFolder, "Data", "PatientMessages");

        /// <summary>
        /// Gets the name of the user running the program.
        /// </summary>
        public static string CurrentUserName
        {
            get { return Environment.UserName; }
        }

        /// <summary>
        /// Gets the country a clinic has until it chooses one.
        /// </summary>
        public static Country DefaultCountry
        {
            get { return Country.USA; }
        }

        /// <summary>
        /// Gets the machine's current offset from UTC, in minutes.
        /// </summary>
        public static int TimeZoneOffset
        {
            get { return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes; }
        }

        /// <summary>
        /// Gets or sets the hour a therapy day starts (noon by default).
        /// </summary>
        public static int StartOfDayHour { get; set; } = 12;

        /// <summary>
        /// Formats a person's name as the patient list shows it: "Last, First".
        /// </summary>
        public static string FormatName(string firstName, string lastName)
        {
            return string.Format("{0}, {1}", lastName, firstName);
        }
    }
}
