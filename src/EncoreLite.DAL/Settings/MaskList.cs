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
    /// Manages the MaskList.bin file
    /// </summary>
    public class MaskList : DALBase<Dictionary<Guid, MaskData>>, IEnumerable<MaskData>
    {
        #region Private Constants

        /// <summary>
        /// MaskList.bin file name.
        /// </summary>
        private const string FILE_NAME = @"MaskList.bin";

        /// <summary>
        /// This holds the single shared instance. It is loaded from MaskList.bin on the first
        /// Factory call and reused afterwards without rereading.
        /// </summary>
        private static MaskList _maskListObject;
        #endregion

        #region ctors and destructor
    
        /// <summary>
        /// Default Constructor.
        /// </summary>
        private MaskList() : base(Utilities.DataFolderPath, FILE_NAME)
        {
        }

        /// <summary>
        /// Returns the singleton object MaskList
        /// </summary>
        /// <returns>MaskList object</returns>
        public static MaskList Factory()
        {
            if (_maskListObject == null)
            {
                _maskListObject = new MaskList();
                _maskListObject.Load();
            }

            return _maskListObject;
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets the count of Masks in the list.
        /// </summary>
        public int Count
        {
            get { return Data.Count(); }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Gets the specified mask using the equipment guid.
        /// </summary>
        /// <param name="equipmentGuid">Equipment Guid.</param>
        /// <returns>Encore Lite Mask</returns>
        public MaskData GetMask(Guid equipmentGuid)
        {
            // Return the mask if found.
            if (Data.ContainsKey(equipmentGuid))
            {
                // When the Guid is not found, a new, empty MaskData is returned rather than null.
                // It is not added to the list.
                return Data[equipmentGuid];
            }

            // Return a new mask data container if not found.
            return new MaskData();
        }

        /// <summary>
        /// Add the specified mask to the Masklist.  If no EquipmentGuid exists, one will be generated.
        /// </summary>
        /// <param name="mask">MaskData defining the mask to add</param>
        public void AddMask(MaskData mask)
        {
            if (mask == null)
            {
                throw new ArgumentNullException("mask");
            }

            // Add the guid if it doesn't exist.
            if (mask.EquipmentGuid.Equals(Guid.Empty))
            {
                // Guid.Empty means "not yet assigned". The generated Guid is written back into the
                // caller's object.
                mask.EquipmentGuid = Guid.NewGuid();
            }
                
            // Add the mask
            Data.Add(mask.EquipmentGuid, mask);

            Save();
        }

        /// <summary>
        /// Updates the mask in the mask list.  This is same as add, Only key is checked instead of mask id.
        /// </summary>
        /// <param name="mask">MaskData defining the mask to update</param>
        public void UpdateMask(MaskData mask)
        {
            if (mask == null)
            {
                throw new ArgumentNullException("mask", "The mask can't be null");
            }

            // A mask with an unknown Guid is ignored silently, and nothing is saved.
            if (Data.ContainsKey(mask.EquipmentGuid))
            {
                Data[mask.EquipmentGuid] = mask;

                Save();
            }
        }
 
        /// <summary>
        /// Sorts the equipment list based on description.
        /// </summary>
        public void Sort()
        {
            // Unlike humidifiers, masks are ordered by Description. The default string comparer is
            // culture-sensitive, so the order can differ between UI cultures. Equal descriptions
            // keep their previous relative order.
            Dictionary<Guid, MaskData> orderedByDescription = Data.OrderBy(item => item.Value.Description).
                                                           ToDictionary(kp => kp.Key, kp => kp.Value); 

            // Clear the stored data.
            Data.Clear();

            // Add the ordered data.
            foreach (var item in orderedByDescription)
            {
                Data.Add(item.Key, item.Value);
            }
        }
        #endregion

        #region IEnumerable<MaskData> Members

        public IEnumerator<MaskData> GetEnumerator()
        {
            return Data.Values.GetEnumerator();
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
