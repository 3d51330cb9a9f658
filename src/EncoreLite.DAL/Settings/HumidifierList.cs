using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DataContainers;
using Encore.Exception;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Manages the HumidifierList.bin file
    /// </summary>
    public class HumidifierList : DALBase<Dictionary<Guid, HumidifierData>>, IEnumerable<HumidifierData>
    {
        #region Private Constants

        /// <summary>
        /// HumidifierList.bin file name.
        /// </summary>
        private const string FILE_NAME = @"HumidifierList.bin";

        /// <summary>
        /// This holds the single shared instance. Factory loads the file only on the first call,
        /// and later callers share this in-memory data without rereading the file.
        /// </summary>
        private static HumidifierList _humidifierListObject;
        
        #endregion

        #region ctors and destructor
    
        /// <summary>
        /// Default Constructor.
        /// </summary>
        private HumidifierList() : base(Utilities.DataFolderPath, FILE_NAME)
        {
        }

        /// <summary>
        /// Returns the singleton object HumidifierList
        /// </summary>
        /// <returns>HumidifierList object</returns>
        public static HumidifierList Factory()
        {
            if (_humidifierListObject == null)
            {
                _humidifierListObject = new HumidifierList();
                _humidifierListObject.Load();
            }

            return _humidifierListObject;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the count of Humidifiers in the list.
        /// </summary>
        public int Count
        {
            get { return Data.Count(); }
        }

        public IEnumerator<HumidifierData> GetEnumerator()
        {
            return Data.Values.GetEnumerator();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Gets the specified Humidifier using the equipment guid.
        /// Equipment Id is the Guid for Humidifier
        /// </summary>
        /// <param name="equipmentGuid">Equipment Guid</param>
        /// <returns>Encore Lite Humidifier</returns>
        public HumidifierData GetHumidifier(Guid equipmentGuid)
        {
            // Return the humidifier if found.
            if (Data.ContainsKey(equipmentGuid))
            {
                // When the Guid is not found, a new, empty HumidifierData is returned rather than
                // null. It is not added to the list.
                return Data[equipmentGuid];
            }

            // Return a new humidifier data container if not found.
            return new HumidifierData();
        }

        /// <summary>
        /// Add the specified humidifier to the Humidifierlist.  If no EquipmentGuid exists, one will be generated.
        /// </summary>
        /// <param name="humidifier">HumidifierData defining the humidifier to add</param>
        public void AddHumidifier(HumidifierData humidifier)
        {
            if (humidifier == null)
            {
                throw new ArgumentNullException("humidifier");
            }

            // Add the guid if it doesn't exist.
            if (humidifier.EquipmentGuid.Equals(Guid.Empty))
            {
                // Guid.Empty means "not yet assigned". The caller's object is changed, so the
                // caller sees the generated Guid.
                humidifier.EquipmentGuid = Guid.NewGuid();
            }
                
            // Add the humidifier
            Data.Add(humidifier.EquipmentGuid, humidifier);

            // Each add rewrites the whole list file.
            Save();
        }

        /// <summary>
        /// Updates the humidifier in the Humidifier list. 
        /// This is same as add, Only key is checked instead of humidifier id. 
        /// </summary>
        /// <param name="humidifier">HumidifierData defining the humidifier to update</param>
        public void UpdateHumidifier(HumidifierData humidifier)
        {
            if (humidifier == null)
            {
                throw new ArgumentNullException("humidifier", "The humidifier can't be null");
            }

            // A humidifier whose Guid is not in the list is ignored, and nothing is saved.
            if (Data.ContainsKey(humidifier.EquipmentGuid))
            {
                Data[humidifier.EquipmentGuid] = humidifier;

                Save();
            }
        }

        /// <summary>
        /// Sorts the equipment list based on sort order.
        /// </summary>
        public void Sort()
        {
            // Data is refilled in ascending SortOrder so that enumeration yields items in that
            // order. OrderBy is stable, so equal SortOrder values keep their previous relative
            // order. Sort does not save.
            Dictionary<Guid, HumidifierData> orderedBySortOrder = Data.OrderBy(item => item.Value.SortOrder).
                                                           ToDictionary(kp => kp.Key, kp => kp.Value); 

            // Clear the stored data.
            Data.Clear();

            // Add the ordered data.
            foreach (var item in orderedBySortOrder)
            {
                Data.Add(item.Key, item.Value);
            }
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Data.Values.GetEnumerator();
        }

        #endregion
    }
}
