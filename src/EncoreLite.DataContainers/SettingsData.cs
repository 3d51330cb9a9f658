using System;
using Encore.Utilities.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The clinic settings stored in AppSettings.bin.
    /// </summary>
    [Serializable]
    public class SettingsData
    {
        /// <summary>
        /// Gets or sets the clinic name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the clinic address; its Country is the clinic's country.
        /// </summary>
        public AddressDC Address { get; set; } = new AddressDC();

        /// <summary>
        /// Gets or sets the clinic's LS value.
        /// </summary>
        public int LSValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post-download action always runs.
        /// </summary>
        public bool AlwaysPerformPostDownloadAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is the program's first run.
        /// </summary>
        public bool FirstRun { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether reports include the histogram.
        /// </summary>
        public bool IncludeHistogram { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the leak is displayed.
        /// </summary>
        public bool LeakDisplayed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the patient is verified before a download.
        /// </summary>
        public bool VerifyPatientBeforeDownload { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether therapy reports show the device settings.
        /// </summary>
        public bool ShowDeviceSettingsOnTherpayReports { get; set; }

        /// <summary>
        /// Gets or sets the action taken after a download.
        /// </summary>
        public int PostDownloadAction { get; set; }

        /// <summary>
        /// Gets or sets the unit of pressure.
        /// </summary>
        public int UnitOfPressure { get; set; }
    }
}
