/*
 * Tests the patient data layer against the temporary data folder. The PatientList singleton adds,
 * updates, selects and deletes patients. A Patient loads and saves one patient's folder, together
 * with summaries of its interactions. Each interaction manager saves its own subfolder, which
 * Patient.Load must find. Every test shares one list and one folder, so each one makes fresh GUIDs
 * instead of assuming an empty store. The AddPatient and SaveDeviceRx helpers at the end build the
 * fixtures the other tests use.
 */
using System;
using System.IO;
using Encore.Exception;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.Prescription;
using EncoreLite.Infrastructure;
using Xunit;
using Zentevik.Obtedex.ActiveReports.DataContainers;

namespace EncoreLite.DAL.Tests
{
    public class PatientTests
    {
        [Fact]
        public void AddPatientWritesThePatientThatLoadReadsBack()
        {
            var guid = Guid.NewGuid();
            var physicianGuid = Guid.NewGuid();
            var demographics = new EncoreLite.DataContainers.PatientDemographics { FirstName = "Ada", LastName = "Lovelace", PhysicianGuid = physicianGuid };
            demographics.Address.Street1 = "1 Main St";
            demographics.Address.City = "Springfield";

            PatientList.Factory().AddPatient(demographics, guid);

            // A new Patient instance reads from disk, so these checks prove the data was written
            // and not only kept in memory.
            var patient = new Patient(guid);
            patient.Load();
            Assert.Equal("Ada", patient.Data.Demographics.FirstName);
            Assert.Equal("Lovelace", patient.Data.Demographics.LastName);
            Assert.Equal("1 Main St", patient.Data.Demographics.Address.Street1);
            Assert.Equal("Springfield", patient.Data.Demographics.Address.City);
            Assert.Equal(physicianGuid, patient.Data.Demographics.PhysicianGuid);
            // The list shows names as "Last, First".
            Assert.Equal("Lovelace, Ada", PatientList.Factory().Patients[guid].Name);
        }

        [Fact]
        public void UpdateSetCurrentAndDeletePatient()
        {
            var patientList = PatientList.Factory();
            Guid guid = AddPatient("Grace", "Hopper");
            // A serial number is tracked for the patient so the test can show that deleting the
            // patient clears it. The check at the end uses the upper-cased key, so the tracker
            // stores keys in upper case.
            DeviceSerialNumberUsageTracking.Factory().Add("del-" + guid, guid, DateTime.UtcNow);

            // The list entry's name is rebuilt from the new last name.
            patientList.UpdatePatient(new EncoreLite.DataContainers.PatientDemographics { FirstName = "Grace", LastName = "Murray", Id = "P-7" }, guid);
            Assert.Equal("Murray, Grace", patientList.Patients[guid].Name);
            Assert.True(patientList.SetCurrentPatient(guid));
            Assert.Equal("P-7", patientList.CurrentPatient.Data.Demographics.Id);
            // Selecting an unknown GUID returns false and clears the current patient rather than
            // keeping the earlier choice.
            Assert.False(patientList.SetCurrentPatient(Guid.NewGuid()));
            Assert.Equal(Guid.Empty, patientList.CurrentPatientGuid);

            // Deleting removes three things: the list entry, the patient's folder and the serial
            // tracking, all checked below.
            patientList.DeletePatient(guid);

            Assert.False(patientList.Patients.ContainsKey(guid));
            Assert.False(Directory.Exists(Path.Combine(Utilities.DataFolderPath, guid.ToString())));
            Assert.False(DeviceSerialNumberUsageTracking.Factory().Data.ContainsKey(("del-" + guid).ToUpper()));
        }

        [Fact]
        public void PatientListLoadListsPatientFoldersAndDropsPatientsWithoutOne()
        {
            var patientList = PatientList.Factory();
            // Saving a Patient directly writes its folder without going through PatientList, so
            // Load has to find it by scanning the data folder.
            var unlisted = new Patient(Guid.NewGuid());
            unlisted.Data.Demographics.FirstName = "Unlisted";
            unlisted.Save();
            Guid gone = AddPatient("Gone", "Away");
            // The folder of a listed patient is removed, so the next Load has to drop that entry.
            Directory.Delete(Path.Combine(Utilities.DataFolderPath, gone.ToString()), true);

            patientList.Load();
            // The last name was never set, so the name is only the separator followed by the first
            // name.
            Assert.Equal(", Unlisted", patientList.Patients[unlisted.Data.Guid].Name);
            Assert.False(patientList.Patients.ContainsKey(gone));
        }

        [Fact]
        public void PatientFindsItsInteractionsByTypeDateAndId()
        {
            Guid guid = AddPatient("Inter", "Action");
            // Two device prescriptions are saved, the later-issued one second.
            // GetLastInteractionByType must return the newer one.
            Guid older = SaveDeviceRx(guid, "sn-old", new DateTime(2026, 1, 1));
            Guid newer = SaveDeviceRx(guid, "sn-new", new DateTime(2026, 6, 1));
            var mask = new MaskRxInteraction(guid, Guid.NewGuid());
            mask.Save();

            var patient = new Patient(guid);
            patient.Load();

            Assert.Equal(2, patient.GetInteractionsByType(InteractionTypes.DeviceRx).Count);
            Assert.Equal(newer, patient.GetLastInteractionByType(InteractionTypes.DeviceRx).InteractionGuid);
            Assert.Null(patient.GetLastInteractionByType(InteractionTypes.HumidifierRx));
            // Interaction IDs are Math.Abs of the GUID's hash code, so a hash of -123 becomes ID
            // 123. The lookup also filters by type, which is why the same ID under MaskRx gives
            // null.
            Assert.Equal(older, patient.GetInteractionByID(InteractionTypes.DeviceRx, Math.Abs(older.GetHashCode())).InteractionGuid);
            Assert.Null(patient.GetInteractionByID(InteractionTypes.MaskRx, Math.Abs(older.GetHashCode())));
            Assert.Throws<ArgumentNullException>(() => patient.SaveInteraction(null));

            // Deleting removes the interaction's folder and its summary from the patient.
            patient.DeleteInteraction(mask.Data.InteractionGUID);
            Assert.False(Directory.Exists(mask.DataPath));
            Assert.Empty(patient.GetInteractionsByType(InteractionTypes.MaskRx));
        }

        [Fact]
        public void GetInteractionManagerLoadsEachKindOfInteraction()
        {
            Guid guid = AddPatient("Manager", "Kinds");
            // One manager of each kind is saved. The device serial number includes the patient
            // GUID so it differs between runs.
            IInteractionManager[] interactions =
            {
                new DeviceRxInteraction(guid, Guid.NewGuid()) { Data = { SerialNumber = "kinds-" + guid } },
                new AccessoryRxInteraction(guid, Guid.NewGuid()),
                new MaskRxInteraction(guid, Guid.NewGuid()),
                new HumidifierRxInteraction(guid, Guid.NewGuid()),
                new PerformanceCheckCodeInteraction(guid, Guid.NewGuid()),
                new PatientMessageInteraction(guid, Guid.NewGuid())
            };
            Patient patient = null;
            foreach (var interaction in interactions)
            {
                interaction.Save();
                // A fresh Patient is loaded after each save so the new summary is on disk.
                // Matching CreatedTime shows the manager reads its data back.
                patient = new Patient(guid);
                patient.Load();
                var manager = patient.GetInteractionManager(interaction.InteractionData.InteractionGUID);
                Assert.IsType(interaction.GetType(), manager);
                Assert.Equal(interaction.InteractionData.CreatedTime, manager.InteractionData.CreatedTime);
            }

            // An unknown GUID gives null. The cast type value has a summary but no matching
            // manager kind and throws, which separates "not found" from "not supported".
            Assert.Null(patient.GetInteractionManager(Guid.NewGuid()));
            var unsupported = new InteractionSummary { InteractionGuid = Guid.NewGuid(), InteractionType = (InteractionTypes)99 };
            patient.SaveInteraction(unsupported);
            Assert.Throws<EncoreNetException>(() => patient.GetInteractionManager(unsupported.InteractionGuid));
        }

        [Fact]
        public void PatientLoadListsAnInteractionFolderMissingFromItsList()
        {
            Guid guid = AddPatient("Lost", "Interaction");
            var humidifierRx = new HumidifierRxInteraction(guid, Guid.NewGuid());
            humidifierRx.Save();
            var patient = new Patient(guid);
            patient.Load();
            // Clearing the summaries and saving leaves the interaction folder on disk. Reload must
            // rebuild the summary from that folder, including its type.
            patient.Data.Interactions.Clear();
            patient.Save();

            var reloaded = new Patient(guid);
            reloaded.Load();

            Assert.Equal(InteractionTypes.HumidifierRx, reloaded.Data.Interactions[humidifierRx.Data.InteractionGUID].InteractionType);
        }

        [Fact]
        public void ConversionsCarryTheClinicSettingsAndTheSleepDoctor()
        {
            // Settings is a singleton, so these clinic values apply to every later conversion in
            // the process.
            var settings = Settings.Factory();
            settings.Data.Name = "Sleep Clinic";
            settings.Data.Address.City = "Lyon";
            settings.Data.LSValue = 4;
            var physician = new PhysicianData { PhysicianGuid = Guid.NewGuid(), FirstName = "Jean", LastName = "Dupont", Email = "jd@clinic.test", Phone = "555", Fax = "556", Title = "Dr" };
            physician.Address.Country = "FRA";
            PhysicianList.Factory().AddPhysician(physician);
            Guid guid = Guid.NewGuid();
            PatientList.Factory().AddPatient(new EncoreLite.DataContainers.PatientDemographics { FirstName = "Marie", LastName = "Curie", Id = "MC1", PhysicianGuid = physician.PhysicianGuid }, guid);
            var patient = new Patient(guid);
            patient.Load();

            // The first conversion reports the clinic's value of 4. The report conversion, after
            // the patient's value is set to 7, reports 7.
            var demographics = patient.ConvertPatientDemographics();
            Assert.Equal(guid, demographics.PatientGUID);
            Assert.Equal("MC1", demographics.PatientId);
            Assert.Equal(4, demographics.LsValue);
            Assert.Equal("Sleep Clinic", demographics.FacilityName);
            Assert.Equal("Lyon", demographics.FacilityCity);
            Assert.Equal("Dupont", demographics.SleepDoctorLastName);
            Assert.Equal("FRA", demographics.SleepDoctorCountry);
            Assert.Equal(Utilities.StartOfDayHour, demographics.StartOfDayHour);

            patient.Data.Demographics.LSValue = 7;
            var reportPatient = patient.ConvertToActiveReportsPatient();
            Assert.Equal(7, reportPatient.LsValue);
            Assert.Equal("MC1", reportPatient.FacilityPatientID);
            Assert.Equal("Lyon", reportPatient.Office.OfficeAddress.City);
            Assert.Equal("Jean", reportPatient.SleepDoctor.FirstName);
            // The sleep doctor's contact details come back keyed by ContactMethodType, one entry
            // per method.
            Assert.Equal("jd@clinic.test", reportPatient.SleepDoctor.ContactMethods[ContactMethodType.Email]);
            Assert.Equal("556", reportPatient.SleepDoctor.ContactMethods[ContactMethodType.Fax]);
        }

        /// <summary>
        /// Adds a patient through the list with only a first and last name and returns its fresh
        /// GUID.
        /// </summary>
        internal static Guid AddPatient(string firstName, string lastName)
        {
            var guid = Guid.NewGuid();
            PatientList.Factory().AddPatient(new EncoreLite.DataContainers.PatientDemographics { FirstName = firstName, LastName = lastName }, guid);
            return guid;
        }

        /// <summary>
        /// Saves the prescription through its own manager, not through Patient, and returns the
        /// interaction GUID for comparison with the summaries.
        /// </summary>
        internal static Guid SaveDeviceRx(Guid patientGuid, string serialNumber, DateTime dateIssued)
        {
            var deviceRx = new DeviceRxInteraction(patientGuid, Guid.NewGuid());
            deviceRx.Data.SerialNumber = serialNumber;
            deviceRx.Data.DateIssued = dateIssued;
            deviceRx.Save();
            return deviceRx.Data.InteractionGUID;
        }
    }
}
