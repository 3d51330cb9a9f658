using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Manages the SchemaVersion.bin
    /// </summary>
    public sealed class SchemaVersion : DALBase<SchemaVersionData>
    {
        #region Private Constants

        /// <summary>
        /// SchemaVersion.bin file name.
        /// </summary>
        private const string FILE_NAME = @"SchemaVersion.bin";

        /// <summary>
        /// This single shared instance is created and loaded on the first Factory call.
        /// SchemaVersion.bin sits directly in DataFolderPath, not in a patient folder.
        /// </summary>
        private static SchemaVersion _schemaVersionObject;

        #endregion

        #region ctors and destructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        private SchemaVersion()
            : base(Utilities.DataFolderPath, FILE_NAME)
        {
        }

        /// <summary>
        /// Returns the singleton object SchemaVersion
        /// </summary>
        /// <returns>SchemaVersion object</returns>
        public static SchemaVersion Factory()
        {
            // Load runs only when the instance is first created. Later calls return the same
            // object without reloading, so changes to the file on disk after that point are not
            // seen.
            if (_schemaVersionObject == null)
            {
                _schemaVersionObject = new SchemaVersion();
                _schemaVersionObject.Load();
            }

            return _schemaVersionObject;
        }

        #endregion

        #region properties

        /// <summary>
        /// Indicates whether device list need to be regenerated.
        /// </summary>
        public bool RefreshDeviceList
        {
            get
            {
                // Each Refresh flag reads straight from the data loaded by Factory and reflects
                // SchemaVersion.bin as it was at that load.
                return Data.RefreshDeviceList;
            }
        }

        /// <summary>
        /// Indicates whether mask list need to be regenerated.
        /// </summary>
        public bool RefreshMaskList
        {
            get
            {
                return Data.RefreshMaskList;
            }
        }

        /// <summary>
        /// Indicates whether Accessory list need to be regenerated.
        /// </summary>
        public bool RefreshAccessoryList
        {
            get
            {
                return Data.RefreshAccessoryList;
            }
        }

        /// <summary>
        /// Indicates whether humidifier list need to be regenerated.
        /// </summary>
        public bool RefreshHumidifierList
        {
            get
            {
                return Data.RefreshHumidifierList;
            }
        }

        /// <summary>
        /// Indicates whether message list need to be regenerated.
        /// </summary>
        public bool RefreshMessageList
        {
            get
            {
                return Data.RefreshMessageList;
            }
        }
        
        #endregion

    }
}
