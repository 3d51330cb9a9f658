using System;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// This class is inherited and extended from DALBase. It is used for managing the settings container i.e. name, address etc.,
    /// </summary>
    public class Settings : DALBase<SettingsData>
    {
        #region Private constants and variables

        // Constant for settings file name
        private const string FILE_NAME = "AppSettings.bin";

        // Holds an object of Settings
        private static Settings _settingsObject;

        #endregion

        #region Private constructor

        /// <summary>
        /// Initializes the setting container. Loads the setting container from file
        /// </summary>
        private Settings()
            : base(Utilities.DataFolderPath, FILE_NAME)
        {
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Initializes the setting factory instance. Loads the setting container from file.
        /// </summary>
        /// <returns>Instance of Settings.</returns>
        public static Settings Factory()
        {
            // The first call creates and loads the instance; later calls return the same object
            // without reading the file again.
            if (_settingsObject == null)
            {
                _settingsObject = new Settings();
                // Load runs before the instance is returned, so callers of Factory receive data
                // already read from the settings file.
                _settingsObject.Load();
            }

            return _settingsObject;
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Load settings - Loads se tings data container from the settings file.
        /// </summary>
        public override void Load()
        {
            // The base load must come first so the country check below sees the values read from
            // the file.
            base.Load();

            // Ensures we retain state of the country selected even after application shut down
            if (string.IsNullOrEmpty(Data.Address.Country))
            {
                Data.Address.Country = Utilities.DefaultCountry.ToString();
                // Saving the default right away writes it to file, so later loads find a country
                // and skip this save.
                this.Save();
            }
        }

        /// <summary>
        /// Save settings - Saves settings data container to the settings file.
        /// </summary>
        /// <param name="settings">SettingsData object that contains the settings details.</param>
        /// <exception cref="System.ArgumentNullException">Parameter 'settings' cannot be null.</exception>
        public void Save(SettingsData settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // Fields are copied into the existing Data rather than replacing it, so a new
            // SettingsData field is not persisted until it is added here. Only settings is
            // null-checked; settings.Address is read without a check.
            Data.Name = settings.Name;
            Data.Address.Street1 = settings.Address.Street1;
            Data.Address.Street2 = settings.Address.Street2;
            Data.Address.City = settings.Address.City;
            Data.Address.State = settings.Address.State;
            Data.Address.PostalCode = settings.Address.PostalCode;
            Data.Address.Country = settings.Address.Country;
            Data.AlwaysPerformPostDownloadAction = settings.AlwaysPerformPostDownloadAction;
            Data.FirstRun = settings.FirstRun;
            Data.IncludeHistogram = settings.IncludeHistogram;
            Data.LeakDisplayed = settings.LeakDisplayed;
            Data.LSValue = settings.LSValue;
            Data.PostDownloadAction = settings.PostDownloadAction;
            Data.UnitOfPressure = settings.UnitOfPressure;
            Data.VerifyPatientBeforeDownload = settings.VerifyPatientBeforeDownload;
            Data.ShowDeviceSettingsOnTherpayReports = settings.ShowDeviceSettingsOnTherpayReports;
            // Persists the whole container, including fields not copied above, through the base
            // save.
            this.Save();
        }

        #endregion
    }
}
