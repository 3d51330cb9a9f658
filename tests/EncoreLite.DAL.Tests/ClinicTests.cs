/*
 * Tests the clinic-level data against the data folder on disk: the physician list's add, update,
 * lookup and delete rules, the default specialty that CheckPhysicianList fills in, and the
 * settings file written by Settings. Each test gets its list or settings through Factory. Fresh
 * GUIDs and a GUID-suffixed first name keep these records apart from any others already in the
 * list. The settings test reads AppSettings.bin back with BinaryFormatter instead of through
 * Settings, so it checks what actually reached the file.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class ClinicTests
    {
        [Fact]
        public void PhysicianListAddsUpdatesFindsAndDeletes()
        {
            var physicianList = PhysicianList.Factory();
            // The GUID in "N" format (32 hex digits, no hyphens) makes the first name unique, so
            // the first-name lookup below can match only this physician.
            string firstName = "Phys" + Guid.NewGuid().ToString("N");
            var physician = new PhysicianData { PhysicianGuid = Guid.NewGuid(), FirstName = firstName, LastName = "Added" };

            physicianList.AddPhysician(physician);
            // A second physician with the same PhysicianGuid is expected to be refused with
            // InvalidDataException, so the GUID acts as the key. A null physician raises
            // ArgumentNullException.
            Assert.Throws<InvalidDataException>(() => physicianList.AddPhysician(new PhysicianData { PhysicianGuid = physician.PhysicianGuid }));
            Assert.Throws<ArgumentNullException>(() => physicianList.AddPhysician(null));

            // The update is matched by PhysicianGuid, and the new object's values replace the
            // stored ones, so reading the physician back shows the new last name.
            physicianList.UpdatePhysician(new PhysicianData { PhysicianGuid = physician.PhysicianGuid, FirstName = firstName, LastName = "Updated" });
            Assert.Equal("Updated", physicianList.GetPhysician(physician.PhysicianGuid).LastName);
            // The first-name lookup is expected to ignore surrounding spaces and letter case. A
            // padded, upper-cased name still finds this physician, an unknown name gives null, and
            // an empty name throws instead of returning null.
            Assert.Equal(physician.PhysicianGuid, physicianList.GetPhysicianByFirstName(" " + firstName.ToUpper() + " ").PhysicianGuid);
            Assert.Null(physicianList.GetPhysicianByFirstName("Nobody" + Guid.NewGuid()));
            Assert.Throws<ArgumentNullException>(() => physicianList.GetPhysicianByFirstName(string.Empty));

            // After the delete, GetPhysician is expected to return null rather than throw.
            physicianList.DeletePhysician(physician.PhysicianGuid);
            Assert.Null(physicianList.GetPhysician(physician.PhysicianGuid));
        }

        [Fact]
        public void CheckPhysicianListGivesPhysiciansWithoutSpecialtyTheDefault()
        {
            var physicianList = PhysicianList.Factory();
            var without = new PhysicianData { PhysicianGuid = Guid.NewGuid(), FirstName = "Without" };
            var with = new PhysicianData { PhysicianGuid = Guid.NewGuid(), FirstName = "With", SpecialtyId = 3 };
            physicianList.AddPhysician(without);
            physicianList.AddPhysician(with);

            // The physician with no specialty is expected to get 8, while the explicit 3 stays as
            // it is.
            physicianList.CheckPhysicianList();

            Assert.Equal(8, physicianList.GetPhysician(without.PhysicianGuid).SpecialtyId);
            Assert.Equal(3, physicianList.GetPhysician(with.PhysicianGuid).SpecialtyId);
        }

        [Fact]
        public void SettingsStoreTheDefaultCountryAndReadBackWhatIsSaved()
        {
            var settings = Settings.Factory();
            // Clearing the country before Load checks that loading restores the default country
            // and writes it to the settings file, which is read back directly below.
            settings.Data.Address.Country = null;
            settings.Load();
            Assert.Equal("USA", ReadSettingsFile().Address.Country);

            var saved = new SettingsData { Name = "Saved Clinic", LSValue = 5, UnitOfPressure = 1, ShowDeviceSettingsOnTherpayReports = true };
            saved.Address.City = "Boston";
            saved.Address.Country = "USA";
            // Each field is read back from the file, not from settings.Data, so the test shows
            // that Save persisted the whole object.
            settings.Save(saved);

            var read = ReadSettingsFile();
            Assert.Equal("Saved Clinic", read.Name);
            Assert.Equal("Boston", read.Address.City);
            Assert.Equal(5, read.LSValue);
            Assert.Equal(1, read.UnitOfPressure);
            Assert.True(read.ShowDeviceSettingsOnTherpayReports);
            Assert.Throws<ArgumentNullException>(() => settings.Save(null));
        }

        /// <summary>
        /// Reads the settings file directly with BinaryFormatter, bypassing Settings. File.OpenRead
        /// throws if the file has not been written yet.
        /// </summary>
        private static SettingsData ReadSettingsFile()
        {
            using (var stream = File.OpenRead(Path.Combine(Utilities.DataFolderPath, "AppSettings.bin")))
            {
                return (SettingsData)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
