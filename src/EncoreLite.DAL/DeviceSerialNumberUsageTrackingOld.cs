/*
 * Moves serial number tracking data from its earlier layout, one record per serial number, into
 * the current tracker's layout, a list of records per serial number. LoadData loads the earlier
 * layout once into a static instance. It then wraps each record that has a serial number in a
 * one-item list, adds it to the given tracker's data, and saves that tracker if it then holds any
 * entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;


namespace EncoreLite.DAL
{
    /// <summary>
    /// DeviceSerialNumberUsageTrackingOld class
    /// </summary>
    public class DeviceSerialNumberUsageTrackingOld : DALBase<Dictionary<string, DeviceSerialNumberUsageTrackingData>>, IEnumerable<DeviceSerialNumberUsageTrackingData>
    {
        /// <summary>
        /// Uses the same folder and file name as the current tracker, so both types read and write
        /// one file.
        /// </summary>
        const string FILE_NAME = "DeviceSerialNumberUsageTracking.bin";
#region Private Member
        private static DeviceSerialNumberUsageTrackingOld _deviceSerialNumberUsageTrackingOldObject;
#endregion
#region Constructor
        private DeviceSerialNumberUsageTrackingOld()
            : base(EncoreLite.Infrastructure.Utilities.DataFolderPath, FILE_NAME)
        {
        }
#endregion

        /// <summary>
        /// This will store the serial number usage tracking data which migrated from older version.
        /// </summary>
        public static void LoadData(DeviceSerialNumberUsageTracking deviceSerialNumberUsageTracking)
        {
            // The file is loaded only on the first call; later calls reuse the cached records
            // without rereading it.
            if (_deviceSerialNumberUsageTrackingOldObject == null)
            {
                _deviceSerialNumberUsageTrackingOldObject = new DeviceSerialNumberUsageTrackingOld();
                _deviceSerialNumberUsageTrackingOldObject.Load();
            }

            if (_deviceSerialNumberUsageTrackingOldObject.Count() > 0)
            {
                foreach (var oldObject in _deviceSerialNumberUsageTrackingOldObject)
                {
                    // Form new data base or overwrite the data
                    if (!string.IsNullOrEmpty(oldObject.SerialNumber))
                    {
                        var listTracking = new List<DeviceSerialNumberUsageTrackingData>();
                        listTracking.Add(oldObject);
                        // Dictionary.Add throws when the target already holds this serial number.
                        deviceSerialNumberUsageTracking.Data.Add(oldObject.SerialNumber, listTracking);
                    }
                }
                // Save new version of data
                if (deviceSerialNumberUsageTracking.Data.Count > 0)
                {
                    // This writes the list layout over the shared file, so later loads find the
                    // current layout.
                    deviceSerialNumberUsageTracking.Save();
                }
            }
        }

#region Implementing IEnumerator<>

        /// <summary>
        /// Yields the stored records rather than their keys, so LoadData takes each serial number
        /// from the record itself.
        /// </summary>
        public IEnumerator<DeviceSerialNumberUsageTrackingData> GetEnumerator()
        {
            return this.Data.Values.GetEnumerator();
        }

        #endregion
#region Implementing IEnumerator
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Data.Values.GetEnumerator();
        }

        #endregion



    }
}
