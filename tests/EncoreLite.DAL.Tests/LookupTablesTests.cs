/*
 * Checks the static LookupTables lookups against known rows: mode and attribute by database id,
 * unit modes by device category, device description by unit model, intended leak by pressure, and
 * feature support by device key. The tests also fix how each lookup treats a missing or empty key.
 * A missing key gives an empty list, "Unknown" or KeyNotFoundException depending on the lookup. An
 * empty or null argument gives ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class LookupTablesTests
    {
        [Fact]
        public void ModeAndAttributeComeFromTheDBID()
        {
            // Both results come back through out parameters.
            LookupTables.GetModeAndModeAttributeFromDBID(3, out string mode, out string modeAttribute);

            Assert.Equal("AutoCPAP", mode);
            Assert.Equal("CFlex", modeAttribute);
        }

        [Fact]
        public void UnitModesFollowTheDeviceCategory()
        {
            // The category is expected to match regardless of case. An unknown category gives an
            // empty list, and an empty string throws.
            Assert.Contains("AutoCPAP", LookupTables.GetUnitModesByCategory("sleep"));
            Assert.Contains("ASV", LookupTables.GetUnitModesByCategory("Vent"));
            Assert.DoesNotContain("ASV", LookupTables.GetUnitModesByCategory("Sleep"));
            Assert.Empty(LookupTables.GetUnitModesByCategory("Other"));
            Assert.Throws<ArgumentNullException>(() => LookupTables.GetUnitModesByCategory(string.Empty));
        }

        [Fact]
        public void DeviceDescriptionComesFromTheUnitModel()
        {
            Assert.Equal("DreamStationBIPAP_002_005_007_008", LookupTables.GetDeviceDescriptionByUnitModel("1130x230"));
            Assert.Equal("REMstarProM02", LookupTables.GetDeviceDescriptionByUnitModel("700M"));
            // Unlike the leak table, an unknown model is expected to give "Unknown" rather than
            // throw.
            Assert.Equal("Unknown", LookupTables.GetDeviceDescriptionByUnitModel("NoSuchModel"));
            Assert.Throws<ArgumentNullException>(() => LookupTables.GetDeviceDescriptionByUnitModel(null));
        }

        [Fact]
        public void IntendedLeakComesFromThePressure()
        {
            // The pressure must match a table key exactly. 4.5 and 40 are found, but 4.2, which
            // lies between keys, throws instead of being rounded or interpolated.
            Assert.Equal(18, LookupTables.GetIntendedLeakAtPressure(4.5f));
            Assert.Equal(53, LookupTables.GetIntendedLeakAtPressure(40));
            Assert.Throws<KeyNotFoundException>(() => LookupTables.GetIntendedLeakAtPressure(4.2f));
        }

        [Fact]
        public void DeviceFeatureSupportNamesEachDevicesFirmware()
        {
            // The feature table is keyed by device name, and the entry read here is expected to
            // have id 172, family version 3 and patient message support.
            var features = LookupTables.GetDeviceFeatureSupport()["DreamStation_Vent_AVAPS_SydaRia"];

            Assert.Equal(172, features.DeviceId);
            Assert.Equal(3, features.UDFFamilyVersion);
            Assert.True(features.IsPatientMessagesSupported);
        }
    }
}
