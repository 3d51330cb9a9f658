using System;
using System.Collections.Generic;
using System.Linq;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
  /// <summary>
  /// Accessories keyed by equipment guid, held as one shared instance per process and stored in
  /// AccessoryList.bin under DataFolderPath.
  /// </summary>
  public class AccessoryList : DALBase<Dictionary<Guid, AccessoryData>>, IEnumerable<AccessoryData>
  {
    private const string FILE_NAME = "AccessoryList.bin";

    private static AccessoryList _accessoryListObject;

    private AccessoryList()
      : base(Utilities.DataFolderPath, FILE_NAME)
    {
    }

    /// <summary>
    /// Factory creation method
    /// </summary>
    /// <returns></returns>
    public static AccessoryList Factory()
    {
      // The first call creates and loads the list. Later calls return the same object without
      // reloading. There is no locking.
      if (_accessoryListObject == null)
      {
        _accessoryListObject = new AccessoryList();
        _accessoryListObject.Load();
      }
      return _accessoryListObject;
    }

    /// <summary>
    /// Gets the items.
    /// </summary>
    /// <value>The items.</value>
    public IDictionary<Guid, AccessoryData> Items
    {
      get { return Data; }
    }

    /// <summary>
    /// Gets the accessory with the given equipment guid.
    /// </summary>
    public AccessoryData GetAccessory(Guid equipmentGuid)
    {
      if (Data.ContainsKey(equipmentGuid))
      {
        return Data[equipmentGuid];
      }

      // An unknown guid yields a new empty AccessoryData rather than null, and it is not added to
      // the list.
      return (new AccessoryData());
    }

    public void AddAccessory(AccessoryData accessory)
    {
      if (accessory == null)
      {
        throw new ArgumentNullException("accessory");
      }

      // An empty guid is replaced on the caller's object before it is stored.
      if (accessory.EquipmentGuid.Equals(Guid.Empty))
      {
        accessory.EquipmentGuid = Guid.NewGuid();
      }

      // Dictionary.Add throws on a duplicate guid before anything is saved.
      Data.Add(accessory.EquipmentGuid, accessory);
      Save();
    }

    public void UpdateAccessory(AccessoryData accessory)
    {
      if (accessory == null)
      {
        throw new ArgumentNullException("accessory");
      }

      // Unknown guids are ignored without saving.
      if (Data.ContainsKey(accessory.EquipmentGuid))
      {
        Data[accessory.EquipmentGuid] = accessory;
        Save();
      }
    }

    public void Sort()
    {
      // Data is rebuilt so that enumeration follows SortOrder. Nothing is saved here.
      var sortedAccessoryDictionary = Data
        .OrderBy(item => item.Value.SortOrder)
        .ToDictionary(kp => kp.Key, kp => kp.Value);

      Data.Clear();

      foreach (var accessory in sortedAccessoryDictionary)
      {
        Data.Add(accessory.Key, accessory.Value);
      }
    }

    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
    /// </returns>
    public IEnumerator<AccessoryData> GetEnumerator()
    {
      return Data.Values.GetEnumerator();
    }

    /// <summary>
    /// Returns an enumerator that iterates through a collection.
    /// </summary>
    /// <returns>
    /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
    /// </returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return Data.Values.GetEnumerator();
    }
  }
}
