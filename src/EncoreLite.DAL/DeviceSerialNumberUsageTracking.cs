using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// DeviceSerialNumberUsageTracking class
    /// </summary>
    public class DeviceSerialNumberUsageTracking : DALBase<Dictionary<string, List<DeviceSerialNumberUsageTrackingData>>>, IEnumerable<List<DeviceSerialNumberUsageTrackingData>>
    {
        const string FILE_NAME = "DeviceSerialNumberUsageTracking.bin";
#region Private Member
        private static DeviceSerialNumberUsageTracking _deviceSerialNumberUsageTrackingObject;
#endregion
#region Constructor
        private DeviceSerialNumberUsageTracking()
            : base(EncoreLite.Infrastructure.Utilities.DataFolderPath, FILE_NAME)
        {
        }
#endregion
        /// <summary>
        /// Factory method for <see cref="DeviceSerialNumberUsageTracking"/>
        /// </summary>
        /// <returns><see cref="DeviceSerialNumberUsageTracking"/></returns>
        public static DeviceSerialNumberUsageTracking Factory()
        {
            // The instance is created and loaded once, then cached for the process.
            try
            {
                if (_deviceSerialNumberUsageTrackingObject == null)
                {
                    // Assigned before Load so that, when Load throws InvalidCastException on data
                    // in the older layout, the catch still has an instance to fill.
                    _deviceSerialNumberUsageTrackingObject = new DeviceSerialNumberUsageTracking();
                    _deviceSerialNumberUsageTrackingObject.Load();
                }
            }
            // BRICK-796, EIP-13007
            catch (InvalidCastException)
            {
                // Form new data base
                // Load the old version of Device Serial Number Usage tracking
                DeviceSerialNumberUsageTrackingOld.LoadData(_deviceSerialNumberUsageTrackingObject);

                // If it fails while loading, user doesn't able  to switch patient at all.
                // So losing the required data is better than not able to switch patient.
            }

            return _deviceSerialNumberUsageTrackingObject;
        }

#region Public Methods
        /// <summary>
        /// To add / update serial number
        /// </summary>
        /// <param name="serialNumber">serial number</param>
        /// <param name="patientGuid">patient guid</param>
        /// <param name="issuedOnDate">issued on date</param>
        public void Add(string serialNumber, Guid patientGuid, DateTime issuedOnDate)
        {
            // Keys are upper-case, so "ab12" and "AB12" track the same device.
            serialNumber = serialNumber?.ToUpper();
            // Runs before the empty check. A null or empty serial number only drops the patient's
            // assignment, in memory and without saving.
            this.RemoveForExistingAssignment(patientGuid);
            if (!string.IsNullOrEmpty(serialNumber))
            {
                // If the dictionary already contains the serial number key, update the necessary data
                if (Data.ContainsKey(serialNumber))
                {
                    var trackingData = new DeviceSerialNumberUsageTrackingData();
                    trackingData.IssuedDate = issuedOnDate;
                    trackingData.PatientGUID = patientGuid;
                    trackingData.SerialNumber = serialNumber;
                    var dictData = Data[serialNumber];
                    // A key may hold a null list; a new list is stored for it.
                    if (dictData != null)
                    {
                        // After the removal above the patient has no entry left, so each patient
                        // is tied to at most one serial number. One serial number can still list
                        // several patients.
                        dictData.Add(trackingData);
                    }
                    else
                    {
                        dictData = new List<DeviceSerialNumberUsageTrackingData>();
                        dictData.Add(trackingData);
                        Data[serialNumber] = dictData;
                    }
                }
                else // Add a new entry to the dictionary
                {
                    var trackingData = new DeviceSerialNumberUsageTrackingData();
                    trackingData.PatientGUID = patientGuid;
                    trackingData.SerialNumber = serialNumber;
                    trackingData.IssuedDate = issuedOnDate;
                    var listTracking = new List<DeviceSerialNumberUsageTrackingData>();
                    listTracking.Add(trackingData);
                    Data.Add(serialNumber, listTracking);
                }

                // Saved only when an entry was added.
                Save();
            }
        }

        /// <summary>
        /// To cleanup the dictionary to remove any existing assignment for the patient
        /// </summary>
        /// <param name="patientGuid">guid of the patient</param>
        /// <param name="storeMapping">store to serialization file if true</param>
        public void RemoveForExistingAssignment(Guid patientGuid, bool storeMapping = false)
        {
            // If any key has one or more items where the patient guid matches, remove the item from the value
            var listsWithMatchingPatient = this.Where(item =>
             item.Exists(i => i.PatientGUID == patientGuid && !string.IsNullOrEmpty(i.SerialNumber)));
            // The query is lazy; Count() and the loop below each run it again over Data.Values.
            if (listsWithMatchingPatient != null && listsWithMatchingPatient.Count() > 0)
            {
                // Matches are gathered first and removed afterwards, since changing Data while the
                // query walks its values would throw InvalidOperationException.
                List<DeviceSerialNumberUsageTrackingData> toBeRemoved = new List<DeviceSerialNumberUsageTrackingData>();
                foreach (var trackingList in listsWithMatchingPatient)
                {
                    toBeRemoved.AddRange(trackingList.Where(p => p.PatientGUID == patientGuid));
                }

                foreach (var trackingData in toBeRemoved)
                {
                    if (Data.ContainsKey(trackingData.SerialNumber))
                    {
                        var list = Data[trackingData.SerialNumber];
                        if (list != null && list.Count > 0)
                        {
                            // Removes every entry of the patient in that list at once, so later
                            // duplicates in toBeRemoved find nothing.
                            list.RemoveAll(d => d.PatientGUID == trackingData.PatientGUID);
                            // If the patient data list is empty then the key has to be removed
                            if (list.Count == 0)
                            {
                                // A key is kept only while at least one patient uses the serial
                                // number.
                                Data.Remove(trackingData.SerialNumber);
                            }
                        }
                    }
                }

                // Callers that keep the default false must save themselves.
                if (storeMapping)
                {
                    Save();
                }
            }
        }
#endregion
#region Implementing IEnumerator

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Data.Values.GetEnumerator();
        }

        #endregion

        #region Implementing IEnumerator<>

        /// <summary>
        /// Yields the per-serial lists, not the keys, so LINQ over this object walks Data.Values.
        /// </summary>
        IEnumerator<List<DeviceSerialNumberUsageTrackingData>> IEnumerable<List<DeviceSerialNumberUsageTrackingData>>.GetEnumerator()
        {
            return this.Data.Values.GetEnumerator();
        }

        #endregion
    }
}
