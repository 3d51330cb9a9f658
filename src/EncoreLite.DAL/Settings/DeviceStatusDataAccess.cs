using System;
using System.Collections.Generic;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
  /// <summary>
  /// AutoIQ trial status keyed by device serial number, held as one shared instance per process and
  /// stored in AutoIQTrialStatusList.bin.
  /// </summary>
  public class DeviceStatusDataAccess : DALBase<Dictionary<string, AutoIQTrialStatusData>>, IEnumerable<AutoIQTrialStatusData>
  {
    private const string FILE_NAME = "AutoIQTrialStatusList.bin";

    private static DeviceStatusDataAccess _autoIQTrialStatusListObject;

    private DeviceStatusDataAccess()
      : base(Utilities.DataFolderPath, FILE_NAME)
    {
    }

    /// <summary>
    /// Factory creation method
    /// </summary>
    /// <returns></returns>
    public static DeviceStatusDataAccess Factory()
    {
      if (_autoIQTrialStatusListObject == null)
      {
        _autoIQTrialStatusListObject = new DeviceStatusDataAccess();
        _autoIQTrialStatusListObject.Load();
      }
      return _autoIQTrialStatusListObject;
    }

    /// <summary>
    /// Return the AutoIQValues for the device
    /// </summary>
    /// <param name="deviceSerialNumber">Device Identifier</param>
    /// <returns>Returns Values for AutoIQTrial using by device.</returns>
    public AutoIQTrialStatusData GetAutoIQTrialStatus(string deviceSerialNumber)
    {
      // An unknown serial yields a new record carrying only the serial number. It is stored only
      // once passed to AddorUpateAutoIQTrialStatus. A null serial makes ContainsKey throw.
      return Data.ContainsKey(deviceSerialNumber) ? Data[deviceSerialNumber] : new AutoIQTrialStatusData { DeviceSerialNumber = deviceSerialNumber };
    }

    /// <summary>
    /// Add/Update AutoIQTrial Status for the device.
    /// </summary>
    /// <param name="trialStatus">AutoIQTrial status values as per the Device.</param>
    public void AddorUpateAutoIQTrialStatus(AutoIQTrialStatusData trialStatus)
    {
      if (trialStatus == null)
      {
        throw new ArgumentNullException("trialStatus", "Can't add/update a null trial status.");
      }

      // An existing serial has its whole record replaced, otherwise the record is added. A null
      // DeviceSerialNumber makes the dictionary throw. Each call rewrites the entire file.
      if (Data.ContainsKey(trialStatus.DeviceSerialNumber))
      {
        Data[trialStatus.DeviceSerialNumber] = trialStatus;
      }
      else
      {
        Data.Add(trialStatus.DeviceSerialNumber, trialStatus);
      }

      Save();
    }

    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
    /// </returns>
    public IEnumerator<AutoIQTrialStatusData> GetEnumerator()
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
