/*
 * Tests the device lists built from the shipped device definition files. MasterDeviceList should
 * hold one entry per definition, support in-memory add, delete and clear, and rebuild from a
 * chosen folder. DeviceList derives each device's country support and a description in the user's
 * UI language. The tests change process-wide state: Utilities.DeviceDefinitionPath, the schema
 * version's RefreshDeviceList flag, the clinic country and CultureInfo.CurrentUICulture. Each test
 * restores that state in a finally block, so later tests again see the shipped definitions, the
 * default country and the original culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class DeviceListTests
    {
        [Fact]
        public void MasterDeviceListHoldsEachShippedDefinition()
        {
            var masterDeviceList = MasterDeviceList.Factory();

            // The device codes are sorted before the comparison, so the result does not depend on
            // the order in which definition files are read.
            Assert.Equal(new[] { "DreamStationAuto", "DreamStationBiPAPAVAPS", "REMstarPro" }, masterDeviceList.Select(d => d.DeviceCode).OrderBy(c => c));
            var auto = masterDeviceList.Get("DreamStationAuto");
            Assert.Equal("Sleep", auto.DeviceType);
            Assert.Equal(new[] { "btImage", "btPackedData" }, auto.SupportedTransportTypes);
            Assert.Equal(new[] { "ModeCPAP", "AutoCPAP" }, auto.SupportedModes);
            var vent = masterDeviceList.Get("DreamStationBiPAPAVAPS");
            Assert.Equal("Vent", vent.DeviceType);
            // Expects the vent device's country data to include an entry for JPN marked as not
            // supported, which the country test below relies on.
            Assert.Contains(new DeviceCountryData { CountryCode = "JPN", Supported = false }, vent.CountryData);
        }

        [Fact]
        public void MasterDeviceListAddsDeletesClearsAndRebuildsWhenAsked()
        {
            var masterDeviceList = MasterDeviceList.Factory();
            var schemaVersion = SchemaVersion.Factory();
            // The shipped path is kept so that the finally block can point the list back at it.
            string shippedPath = Utilities.DeviceDefinitionPath;
            // The scratch folder gets one copied definition and a minimal empty XML schema under
            // the schema file name. A rebuild from this folder should therefore yield exactly one
            // device.
            string folder = Path.Combine(Utilities.DataFolderPath, "Definitions" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(shippedPath, "REMstarPro.bin"), Path.Combine(folder, "REMstarPro.bin"));
            File.WriteAllText(Path.Combine(folder, "TherapyDeviceXsd.bin"), "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" />");
            try
            {
                masterDeviceList.Add(new MasterDeviceData { DeviceCode = "TestDevice" });
                Assert.Equal("TestDevice", masterDeviceList.Get("TestDevice").DeviceCode);
                // An unknown code is expected to give an empty MasterDeviceData rather than null,
                // so the check is on DeviceCode and not on the result itself.
                Assert.Null(masterDeviceList.Get("NoSuchDevice").DeviceCode);
                masterDeviceList.Delete("TestDevice");
                Assert.Null(masterDeviceList.Get("TestDevice").DeviceCode);
                masterDeviceList.Clear();
                Assert.Empty(masterDeviceList);

                // The list is reloaded after the definition path is pointed at the scratch folder
                // and RefreshDeviceList is set. The single expected entry shows that it was
                // rebuilt from that folder alone.
                Utilities.DeviceDefinitionPath = folder;
                schemaVersion.Data.RefreshDeviceList = true;
                masterDeviceList.Load();
                Assert.Equal(new[] { "REMstarPro" }, masterDeviceList.Select(d => d.DeviceCode));
            }
            finally
            {
                // Restores the shipped definitions by reloading with the flag set, then clears the
                // flag and saves the schema version so that the stored flag does not stay set for
                // later runs.
                Utilities.DeviceDefinitionPath = shippedPath;
                schemaVersion.Data.RefreshDeviceList = true;
                masterDeviceList.Load();
                schemaVersion.Data.RefreshDeviceList = false;
                schemaVersion.Save();
            }
        }

        [Fact]
        public void DeviceListFollowsTheClinicsCountryAndTheUserLanguage()
        {
            // The caller's UI culture is saved so the finally block can put it back, since the
            // change below applies to the rest of the thread.
            var culture = CultureInfo.CurrentUICulture;
            var settings = Settings.Factory();
            var deviceList = DeviceList.Factory();
            try
            {
                // With the clinic country JPN and a French UI culture, support is expected to
                // follow each device's country data, and the description to come from the French
                // text, which differs from the en-US one checked below.
                settings.Data.Address.Country = "JPN";
                CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
                deviceList.Load();
                Assert.True(Device(deviceList, "DreamStationAuto").SupportedInCountry);
                Assert.False(Device(deviceList, "DreamStationBiPAPAVAPS").SupportedInCountry);
                Assert.False(Device(deviceList, "REMstarPro").SupportedInCountry);
                Assert.Equal("DreamStation Auto PPC", Device(deviceList, "DreamStationAuto").Description);

                settings.Data.Address.Country = "USA";
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                // The list is reloaded after the switch back, so the new country and culture show
                // in the asserts that follow.
                deviceList.Load();
                Assert.True(Device(deviceList, "DreamStationBiPAPAVAPS").SupportedInCountry);
                Assert.True(Device(deviceList, "REMstarPro").SupportedInCountry);
                Assert.Equal("DreamStation Auto CPAP", Device(deviceList, "DreamStationAuto").Description);
            }
            finally
            {
                settings.Data.Address.Country = "USA";
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void DeviceListAddsUpdatesGetsAndSortsByDescription()
        {
            var deviceList = DeviceList.Factory();

            // AddDevice returns the new device's GUID. Its "Zz" description would sort near the
            // end, and the rename to "Aa" below should move it to the front.
            Guid guid = deviceList.AddDevice("Zz test device", "TestCode", 99);
            Assert.Equal("TestCode", deviceList.GetDevice(guid).DeviceCode);
            // An unknown GUID is expected to give an empty DeviceData with Guid.Empty rather than
            // null.
            Assert.Equal(Guid.Empty, deviceList.GetDevice(Guid.NewGuid()).EquipmentGuid);

            var device = deviceList.GetDevice(guid);
            device.Description = "Aa test device";
            deviceList.UpdateDevice(device);
            // Sort is expected to order the list by description and renumber SortOrder in list
            // order. For example, with three devices the values become 0, 1, 2, and the "Aa"
            // device gets 0.
            deviceList.Sort();

            Assert.Equal(0, deviceList.GetDevice(guid).SortOrder);
            Assert.Equal(Enumerable.Range(0, deviceList.Count()), deviceList.Select(d => d.SortOrder));
            Assert.Equal(deviceList.Select(d => d.Description).OrderBy(d => d), deviceList.Select(d => d.Description));
        }

        /// <summary>
        /// Single throws if the code is missing or appears twice, so each lookup also asserts that
        /// the code occurs exactly once.
        /// </summary>
        private static DeviceData Device(DeviceList deviceList, string deviceCode)
        {
            return deviceList.Single(d => d.DeviceCode == deviceCode);
        }
    }
}
