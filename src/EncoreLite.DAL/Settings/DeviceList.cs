using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Encore.BL.DeviceDefinition.Parser;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
  /// <summary>
  /// Devices keyed by equipment guid, held as one shared instance per process and stored in
  /// DeviceList.bin. Every Load merges in the master device list.
  /// </summary>
  public class DeviceList : DALBase<Dictionary<Guid, DeviceData>>, IEnumerable<DeviceData>
  {
    private const string FILE_NAME = "DeviceList.bin";

    private static DeviceList _deviceListObject;

    private DeviceList() : base(Utilities.DataFolderPath, FILE_NAME)
    {
    }

    /// <summary>
    /// Factory creation method
    /// </summary>
    /// <returns></returns>
    public static DeviceList Factory()
    {
      if (_deviceListObject == null)
      {
        _deviceListObject = new DeviceList();
        _deviceListObject.Load();
      }
      return _deviceListObject;
    }

    /// <summary>
    /// After reading the file, each master device is matched by DeviceCode. Unknown codes are
    /// added, and known ones get their description and country support refreshed. The file is saved
    /// only if something changed.
    /// </summary>
    public override void Load()
    {
      base.Load();

      var changesMade = false;
      var sortOrder = 0;
      // Uses the settings address country, with Utilities.DefaultCountry passed as the fallback.
      var country = Encore.Utilities.Utility.EnumTypeTo<Encore.DataContainers.Country>(Settings.Factory().Data.Address.Country, Utilities.DefaultCountry).ToString();

      var masterDeviceList = MasterDeviceList.Factory();
      using (var masterEnumerator = masterDeviceList.GetEnumerator())
      {
        var countryForDevice = new DeviceCountryData { CountryCode = country, Supported = true };
        var notSupportedCountryForDevice = new DeviceCountryData { CountryCode = country, Supported = false };

        // Use the wildcard country code to identify a device as being supported
        // in all jurisdictions.
        var allCountriesForDevice = new DeviceCountryData { CountryCode = "*", Supported = true };

        // Descriptions come from the current UI culture.
        var translations = DeviceDefinitionUtilities.GetTranslations(Thread.CurrentThread.CurrentUICulture);

        while (masterEnumerator.MoveNext())
        {
          var deviceGuid = GetDeviceGuidByDeviceCode(masterEnumerator.Current.DeviceCode);

          string translatedDescription;
          // A code with no translation leaves translatedDescription null, and that null is stored.
          translations.TryGetValue(masterEnumerator.Current.DeviceCode, out translatedDescription);
          
          // Supported when the entry lists the wildcard or this country as supported and does not
          // list this country as unsupported; an explicit unsupported entry wins. Matching goes
          // through DeviceCountryData equality.
          var supportedInCountry = false;

          // Do check for NotSupport: 1) Supported in ALL country, 2) Supported for specific country & not in all
          if ((masterEnumerator.Current.CountryData.Contains(allCountriesForDevice) || masterEnumerator.Current.CountryData.Contains(countryForDevice))
            && !masterEnumerator.Current.CountryData.Contains(notSupportedCountryForDevice))
          {
            supportedInCountry = true;
          }

          // Guid.Empty means no stored device has this DeviceCode yet.
          if (deviceGuid.Equals(Guid.Empty))
          {
            // New devices continue after the last known one. Example: after a known device with
            // SortOrder 4, two new devices get 5 and 6.
            var device = new DeviceData
            {
              Active = true,
              DeviceCode = masterEnumerator.Current.DeviceCode,
              EquipmentGuid = Guid.NewGuid(),
              SortOrder = sortOrder++,
              Description = translatedDescription,
              SupportedInCountry = supportedInCountry
            };
            Data.Add(device.EquipmentGuid, device);

            changesMade = true;
          }
          else
          {
            // The device already exists, update its Description if it's changed.
            if (Data[deviceGuid].Description != translatedDescription || Data[deviceGuid].SupportedInCountry != supportedInCountry)
            {
              Data[deviceGuid].Description = translatedDescription;
              Data[deviceGuid].SupportedInCountry = supportedInCountry;
              changesMade = true;
            }

            sortOrder = Data[deviceGuid].SortOrder + 1;
          }
        }

        // Save also records the file's write time, so the next Load will not reread this file.
        if (changesMade)
        {
          Save();
        }
      }
    }
    
    /// <summary>
    /// Gets the device with the given equipment guid.
    /// </summary>
    /// <param name="equipmentGuid"></param>
    /// <returns></returns>
    public DeviceData GetDevice(Guid equipmentGuid)
    {
      if (Data.ContainsKey(equipmentGuid))
      {
        return Data[equipmentGuid];
      }

      return (new DeviceData());
    }

    /// <summary>
    /// A fresh guid means Add cannot collide. No check is made for an existing device with the same
    /// code.
    /// </summary>
    public Guid AddDevice(string description, string deviceCode, int sortOrder)
    {
      var device = new DeviceData
      {
        Description = description,
        DeviceCode = deviceCode,
        EquipmentGuid = Guid.NewGuid(),
        SortOrder = sortOrder
      };
      Data.Add(device.EquipmentGuid, device);

      Save();

      return device.EquipmentGuid;
    }

    public void UpdateDevice(DeviceData device)
    {
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      if(Data.ContainsKey(device.EquipmentGuid))
      {
        Data[device.EquipmentGuid] = device;

        Save();
      }
    }

    public void Sort()
    {
      // Orders by description and renumbers SortOrder from 0, saving only if a number changed.
      // Example: B(0), A(1) becomes A(0), B(1).
      var sortedDeviceDictionary = Data
        .OrderBy(item => item.Value.Description)
        .ToDictionary(kp => kp.Key, kp => kp.Value);

      Data.Clear();

      // Do this as part of the sort because we may just want this information
      // as part of our normal update when the sort isn't even relevant.
      var changesMade = false;
      var sortOrder = 0;

      foreach (var device in sortedDeviceDictionary)
      {
        if (device.Value.SortOrder != sortOrder)
        {
          device.Value.SortOrder = sortOrder;
          changesMade = true;
        }

        Data.Add(device.Key, device.Value);
        sortOrder++;
      }

      if (changesMade)
      {
        Save();
      }
    }

    /// <summary>
    /// Linear scan that returns the first match, or Guid.Empty when none matches.
    /// </summary>
    private Guid GetDeviceGuidByDeviceCode(string deviceCode)
    {
      var deviceGuid = Guid.Empty;

      foreach (var deviceData in Data)
      {
        if (deviceData.Value.DeviceCode == deviceCode)
        {
          deviceGuid = deviceData.Value.EquipmentGuid;
          break;
        }
      }

      return deviceGuid;
    }

    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
    /// </returns>
    public IEnumerator<DeviceData> GetEnumerator()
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
