using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;
using Encore.BL.DeviceDefinition.Parser;
using Encore.DataContainers.Prescription;

namespace EncoreLite.DAL
{
	/// <summary>
	/// Data access class for the MasterDeviceList
	/// </summary>
	public class MasterDeviceList : DALBase<Dictionary<string, MasterDeviceData>>, IEnumerable<MasterDeviceData>
	{
		#region Private constants
		/// <summary>
		/// The list is stored in this file under Utilities.DataFolderPath, next to PatientList.bin
		/// and the per-patient folders.
		/// </summary>
		private const string FILE_NAME = "MasterDeviceList.bin";
		#endregion

		#region Private member variables
		/// <summary>
		/// Every caller of Factory shares this one instance, so a change made through one caller is
		/// seen by all the others.
		/// </summary>
		static MasterDeviceList _masterDeviceListObject = null;
		#endregion

		#region Construction methods
		/// <summary>
		/// Constructor
		/// </summary>
		private MasterDeviceList()
			: base(Utilities.DataFolderPath, FILE_NAME)
		{
		}

		/// <summary>
		/// Factory method to get a master device list
		/// </summary>
		/// <returns>A master device list</returns>
		public static MasterDeviceList Factory()
		{
			// Only the first call creates the list and reads it from disk. Later calls return the
			// cached object without reading the file again.
			if (_masterDeviceListObject == null)
			{
				_masterDeviceListObject = new MasterDeviceList();
				_masterDeviceListObject.Load();
			}

			return _masterDeviceListObject;
		}
		#endregion

		#region Public DAL methods
		/// <summary>
		/// Load the master device list off the hard drive
		/// </summary>
		public override void Load()
		{
			// base.Load runs first so Data holds the saved list. Refresh then clears it and
			// rebuilds it from the definition files.
			base.Load();

			FileInfo deviceListFile = new FileInfo(FileName);
			SchemaVersion schemaVersion = SchemaVersion.Factory();

			// Refresh the device list if we don't have any data, or the version has changed
			if (!deviceListFile.Exists || schemaVersion.Data.RefreshDeviceList)
			{
				Refresh();
				// The schema version is saved only after a rebuild, never on an ordinary load.
				schemaVersion.Save();
			}
		}

		/// <summary>
		/// Add a new device to the master device list
		/// </summary>
		/// <param name="device">The new device</param>
		public void Add(MasterDeviceData device)
		{
			if (device == null)
			{
				throw new ArgumentNullException("device", "The device can't be null");
			}

			// Only add the device if it isn't already in the list
			if (!Data.ContainsKey(device.DeviceCode))
			{
				// A duplicate code is ignored and the existing entry is not overwritten. The file
				// is written only when something was actually added.
				Data.Add(device.DeviceCode, device);
				Save();
			}
		}

		/// <summary>
		/// Get the device data for the specified device code
		/// </summary>
		/// <param name="deviceCode">The device code to get</param>
		/// <returns>The device data</returns>
		public MasterDeviceData Get(string deviceCode)
		{
			// Never returns null. An unknown code gets a new empty object that is not added to the
			// list. A null code makes ContainsKey throw ArgumentNullException.
			return (Data.ContainsKey(deviceCode) ? Data[deviceCode] : new MasterDeviceData());
		}

		/// <summary>
		/// Delete a device from the master device list
		/// </summary>
		/// <param name="deviceCode">The device code to delete</param>
		public void Delete(string deviceCode)
		{
			if (Data.ContainsKey(deviceCode))
			{
				Data.Remove(deviceCode);
				Save();
			}
		}

		/// <summary>
		/// Clears the Master device list
		/// </summary>
		public void Clear()
		{
			Data.Clear();
			Save();
		}
		#endregion

		#region Helper methods

		/// <summary>
		/// Refresh our master device list with all the devices in the current device definition path
		/// </summary>
		private void Refresh()
		{
			string deviceDefinitionPathName = Utilities.DeviceDefinitionPath;

			// If the definition folder is missing, the current data is kept and nothing is saved.
			if (Directory.Exists(deviceDefinitionPathName))
			{
				Data.Clear(); // Clear out existing data since we have to refresh it anyway

				string[] deviceDefinitions = Directory.GetFiles(deviceDefinitionPathName); // Just get the files (ignoring folders)

				foreach (string fileName in deviceDefinitions) // Loop through the device files
				{
					string newFileName = Path.GetFileName(fileName);

					// Don't want to add TherapyDeviceXsd.bin file in the list
					if (string.Compare(newFileName, "TherapyDeviceXsd.bin", true) != 0)
					{
						// Replace removes every ".bin" in the name, not only the extension
						// ("ABC.bin" becomes "ABC"). A name without ".bin" is used unchanged.
						string deviceCode = newFileName.Replace(".bin", "");

						MasterDeviceData masterDevice = new MasterDeviceData();

						masterDevice.DeviceCode = deviceCode;

						masterDevice.DeviceType = DeviceDefinitionUtilities.GetDeviceCategory(deviceCode).ToString();

						string[] supportedTransportTypes = DeviceDefinitionUtilities.GetSupportedTransportTypes(deviceCode);
						foreach (string transportType in supportedTransportTypes)
						{
							masterDevice.SupportedTransportTypes.Add(transportType);
						}

						string[] unitModes = DeviceDefinitionUtilities.GetUnitModes(deviceCode, "NA");
						foreach (string unitMode in unitModes)
						{
							masterDevice.SupportedModes.Add(unitMode);
						}

						foreach (CountryParameter countryParameter in DeviceDefinitionUtilities.GetCountryInformation(deviceCode))
						{
							DeviceCountryData deviceCountryData = new DeviceCountryData();
							deviceCountryData.Supported = countryParameter.Supported;
							deviceCountryData.CountryCode = countryParameter.CountryCode;
							masterDevice.CountryData.Add(deviceCountryData);
						}

						// Codes must be unique after ".bin" is removed. Data.Add throws on a
						// repeated code and stops the rebuild before Save.
						Data.Add(deviceCode, masterDevice);
					}
				}

				// One save after the whole rebuild, not one per device.
				Save();
			}
		}
		#endregion

		#region IEnumerable<MasterDeviceData> Members

		/// <summary>
		/// Get the enumerator
		/// </summary>
		/// <returns>The enumerator</returns>
		public IEnumerator<MasterDeviceData> GetEnumerator()
		{
			// This enumerates the live dictionary. Adding, deleting or clearing during a foreach
			// throws InvalidOperationException.
			return Data.Values.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Get the list enumerator
		/// </summary>
		/// <returns>The enumerator</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return Data.Values.GetEnumerator();
		}

		#endregion
	}
}
