using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;
using Encore.Logger;

namespace EncoreLite.DAL
{
    /// <summary>
    /// This class is inherited and extended from DALBase.  It is the 
    /// architecture class that implements the data abstraction layer
    /// <para>
    /// This class is used for managing the physician data i.e., read from and write to the physician list binary file.
    /// </para>
    /// </summary>
    public class PhysicianList : DALBase<Dictionary<Guid, PhysicianData>>, IEnumerable<PhysicianData>
    {
        #region Private constants and variables

        // Constant for physcian list file name
        private const string FILE_NAME = "PhysicianList.bin";

        // Holds an object of physcian list
        private static PhysicianList _physicianListObject;

        #endregion

        #region Private constructor

        /// <summary>
        /// Initializes the physician list @ DataFolderPath and physicianlist.bin physician list file
        /// </summary>
        private PhysicianList()
            : base(Utilities.DataFolderPath, FILE_NAME)
        {
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Initializes the physician list factory instance. Loads the physician list from file.
        /// </summary>
        /// <returns>Instance of PhysicianList.</returns>
        public static PhysicianList Factory()
        {
            // Created and loaded on the first call only; later calls return the cached list.
            if (_physicianListObject == null)
            {
                _physicianListObject = new PhysicianList();
                _physicianListObject.Load();
            }

            return _physicianListObject;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets a collection of physicians.
        /// </summary>
        public IDictionary<Guid, PhysicianData> Physicians
        {
            get
            {
                // This is the live dictionary; changes made through it reach the file only on a
                // later Save.
                return Data;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Add physician - adds a new physician to the physician list.
        /// </summary>
        /// <param name="physician">PhysicianData object that contains the physician details that needs to be added to the physician list</param>
        /// <exception cref="System.ArgumentNullException">Parameter 'physician' cannot be null. This method obtains a guid from 'physician'</exception>
        /// <exception cref="System.IO.InvalidDataException">A unique guid for physician cannot be created - Physician Guid already exists. Hence cannot add another physician to the physician list.</exception>
        public void AddPhysician(PhysicianData physician)
        {
            // Checked first because the dictionary key is read from physician.PhysicianGuid.
            if (physician == null)
            {
                throw new ArgumentNullException("physician", "The physician can't be null");
            }

            // Physicians dictionary uses guid as a unique key to identify a physician. Hence check to ensure guid does not already exist.
            if (!Data.ContainsKey(physician.PhysicianGuid))
            {
                // Add physician's data to the physician's dictionary
                Data.Add(physician.PhysicianGuid, physician);
            }
            else
            {
                // Thrown before Save, so a duplicate GUID leaves both the dictionary and the file
                // unchanged.
                throw new System.IO.InvalidDataException("Physician GUID already exists.");
            }

            // Save to physcianlist.bin file
            Save();
        }

        /// <summary>
        /// Delete physician - deletes a physician from the physician list.
        /// </summary>
        /// <param name="physicianGuid">guid for the physician that needs to be removed from the list</param>
        public void DeletePhysician(Guid physicianGuid)
        {
            // An unknown GUID changes nothing and writes nothing.
            if (Data.ContainsKey(physicianGuid))
            {
                Data.Remove(physicianGuid);

                // Save to physcianlist.bin file
                Save();
            }
        }

        /// <summary>
        /// Update physician - updates a physician in the physician list with the values that are passed.
        /// </summary>
        /// <param name="physician">PhysicianData object that contains the physician details that needs to be updated to the physician list</param>
        public void UpdatePhysician(PhysicianData physician)
        {
            if (physician == null)
            {
                throw new ArgumentNullException("physician");
            }

            // An unknown GUID is not added; the call does nothing.
            if (Data.ContainsKey(physician.PhysicianGuid))
            {
                // Update physician's data to the physician's dictionary
                Data[physician.PhysicianGuid] = physician;

                // Save to physcianlist.bin file
                Save();
            }
        }

        /// <summary>
        /// Read physician for a physician guid provided - Returns PhysicianData containing the physcian's data for the physcian guid provided as input.
        /// </summary>
        /// <param name="physicianGuid">guid for the physician whose physician data needs to be retrieved.</param>
        /// <returns>PhysicianData object</returns>
        public PhysicianData GetPhysician(Guid physicianGuid)
        {
            PhysicianData physician = new PhysicianData();
            // TryGetValue sets physician to null when the GUID is missing. The new object above is
            // then discarded and null is returned.
            Data.TryGetValue(physicianGuid, out physician);
            return physician;
        }

        /// <summary>
        /// Returns physician for the first name provided
        /// </summary>
        /// <param name="firstName">Physician's first name</param>
        /// <returns>PhysicianData object</returns>
        /// <exception cref="System.ArgumentNullException">Parameter "firstName" cannot be null</exception>
        public PhysicianData GetPhysicianByFirstName(string firstName)
        {
            // An empty name also throws ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(firstName))
            {
                throw new ArgumentNullException("firstName", "Argument 'firstName' cannot be an empty string.");
            }

            PhysicianData physicianData = null;

            foreach (var value in Data.Values)
            {
                // The match ignores case and surrounding spaces. The first hit in dictionary
                // enumeration order is returned, or null when none matches.
                if (string.Compare(value.FirstName.Trim(), firstName.Trim(), true) == 0)
                {
                    physicianData = value;
                    break;
                }
            }

            return physicianData;
        }

        /// <summary> 
        /// Check and update if any of the data needed by the application has changed. For example: 
        /// If some prior installation of encorelite did not have specialty Id, then it gets populated with the default 
        /// specialityID of 0. 
        /// Instead of investigating every single bin file being used by the application for the changes for every version of 
        /// encore lite, do a quick check and update the data if needed and call save on the bin file if the data is changed. 
        /// </summary>
        public void CheckPhysicianList()
        {
            // Set inside the loop, so changes made before an exception are still saved.
            bool isDataChanged = false;
            try
            {
                foreach (KeyValuePair<Guid, PhysicianData> physician in Data)
                {
                    // Every physician with SpecialtyId 0 gets 8; non-zero values are left alone.
                    if (physician.Value.SpecialtyId == 0)
                    {
                        physician.Value.SpecialtyId = 8;
                        isDataChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the caller is not told.
                Log.LogError(ex.Message, MethodBase.GetCurrentMethod().DeclaringType);
            }

            if (isDataChanged)
            {
                // Writes only when something changed, so repeated calls leave the file alone.
                this.Save();
            }
        }

        #endregion

        #region IEnumerable implementation

        /// <summary>
        /// Enumerates the physicians, not their keys.
        /// </summary>
        public IEnumerator<PhysicianData> GetEnumerator()
        {
            return Data.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Data.Values.GetEnumerator();
        }

        #endregion
    }
}
