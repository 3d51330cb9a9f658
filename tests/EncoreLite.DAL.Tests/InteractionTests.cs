/*
 * Tests interaction managers saved under a patient. The device Rx test checks the summary added to
 * the patient's interactions, serial tracking in upper case, and GetLastDeviceSN following the
 * latest Rx. It also covers an Rx with no serial or a null one. The second test runs the same
 * cycle over five other interaction kinds: save twice, load, check stamps, find in the patient
 * list, then delete.
 */
using System;
using System.Linq;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class InteractionTests
    {
        [Fact]
        public void DeviceRxSaveListsTheRxAndTracksItsSerialNumber()
        {
            Guid patientGuid = PatientTests.AddPatient("Device", "Rx");
            var issued = new DateTime(2026, 3, 1);
            // The returned GUID is used as the interaction key, and the serial is mixed case until
            // it is stored.
            Guid rxGuid = PatientTests.SaveDeviceRx(patientGuid, "ab-" + patientGuid, issued);

            var patient = new Patient(patientGuid);
            patient.Load();
            var summary = Assert.IsType<DeviceRxSummary>(patient.Data.Interactions[rxGuid]);
            Assert.True(summary.IsValid);
            Assert.Equal(issued, summary.InteractionDate);
            // The serial is expected in upper case, both as the tracking key and from
            // GetLastDeviceSN.
            string serialNumber = ("ab-" + patientGuid).ToUpper();
            Assert.Equal(patientGuid, DeviceSerialNumberUsageTracking.Factory().Data[serialNumber].Single().PatientGUID);
            Assert.Equal(serialNumber, patient.GetLastDeviceSN());

            // A second Rx issued 30 days later is expected to become the last device serial.
            PatientTests.SaveDeviceRx(patientGuid, "cd-" + patientGuid, issued.AddDays(30));
            Assert.Equal(("cd-" + patientGuid).ToUpper(), patient.GetLastDeviceSN());

            var noSerial = new Patient(PatientTests.AddPatient("No", "Serial"));
            // An Rx saved without a serial should still be listed, and GetLastDeviceSN then gives
            // an empty string.
            var unnumbered = new DeviceRxInteraction(noSerial.Data.Guid, Guid.NewGuid());
            unnumbered.Data.DateIssued = issued;
            unnumbered.Save();
            noSerial.Load();
            Assert.True(noSerial.Data.Interactions.ContainsKey(unnumbered.Data.InteractionGUID));
            Assert.Equal(string.Empty, noSerial.GetLastDeviceSN());

            // An explicit null serial is expected to behave the same as one that was never set.
            unnumbered.Data.SerialNumber = null;
            unnumbered.Save();
            Assert.Equal(string.Empty, noSerial.GetLastDeviceSN());
        }

        [Fact]
        public void EachInteractionSavesStampsLoadsBackAndDeletes()
        {
            Guid patientGuid = PatientTests.AddPatient("Each", "Interaction");
            // Each delegate builds a manager of one kind for a given GUID, so the same GUID can
            // produce a fresh instance for the load check.
            Func<Guid, IInteractionManager>[] kinds =
            {
                guid => new AccessoryRxInteraction(patientGuid, guid),
                guid => new MaskRxInteraction(patientGuid, guid),
                guid => new HumidifierRxInteraction(patientGuid, guid),
                guid => new PerformanceCheckCodeInteraction(patientGuid, guid),
                guid => new PatientMessageInteraction(patientGuid, guid)
            };
            foreach (var kind in kinds)
            {
                Guid interactionGuid = Guid.NewGuid();
                var interaction = kind(interactionGuid);
                interaction.Save();
                // The second save exercises the update path. The check below expects UpdatedTime
                // to be no earlier than CreatedTime, and both user fields to name the current
                // user.
                interaction.Save();

                var loaded = kind(interactionGuid);
                loaded.Load();
                Assert.Equal(Utilities.CurrentUserName, loaded.InteractionData.CreatedBy);
                Assert.Equal(Utilities.CurrentUserName, loaded.InteractionData.UpdatedBy);
                Assert.NotEqual(default(DateTime), loaded.InteractionData.CreatedTime);
                Assert.True(loaded.InteractionData.UpdatedTime >= loaded.InteractionData.CreatedTime);
                var patient = new Patient(patientGuid);
                patient.Load();
                // The summary listed on the patient must carry the same interaction type as the
                // manager.
                Assert.Equal(loaded.InteractionSummary.InteractionType, patient.Data.Interactions[interactionGuid].InteractionType);

                loaded.Delete();
                // Delete is expected to remove the interaction's storage path.
                Assert.False(loaded.PathExists);
            }
        }
    }
}
