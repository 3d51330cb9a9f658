/*
 * Tests the device status stores: DeviceSerialNumberUsageTracking, which maps a serial number to
 * the patients it was issued to, and the AutoIQ trial status list of DeviceStatusDataAccess. The
 * tracking tests show three behaviours. Giving a patient a new serial removes that patient from
 * the earlier one. Serial keys match regardless of case. The first Factory call converts a file
 * stored in the older layout with one record per serial. The migration test clears the private
 * static instance by reflection, so that Factory reads the file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class DeviceStatusTests
    {
        [Fact]
        public void TrackingMovesAPatientsAssignmentAndRemovesIt()
        {
            var tracking = DeviceSerialNumberUsageTracking.Factory();
            Guid patient = Guid.NewGuid(), other = Guid.NewGuid();
            // Both serials are upper case and built from the patient GUID, so they are unique to
            // this run. The third Add passes the second serial in lower case.
            string first = "F" + patient.ToString("N").ToUpper(), second = "S" + patient.ToString("N").ToUpper();

            tracking.Add(first, patient, new DateTime(2026, 1, 1));
            tracking.Add(second, other, new DateTime(2026, 1, 2));
            // Assigning the patient to the second serial is expected to remove it from the first
            // serial, whose key then disappears. Because the key match ignores case, the patient
            // is appended after the other patient under the second serial.
            tracking.Add(second.ToLower(), patient, new DateTime(2026, 1, 3));

            Assert.False(tracking.Data.ContainsKey(first));
            Assert.Equal(new[] { other, patient }, tracking.Data[second].Select(d => d.PatientGUID));

            // Removing each patient in turn first leaves the serial with the remaining patient,
            // then removes the key once its list is empty.
            tracking.RemoveForExistingAssignment(other, true);
            Assert.Equal(patient, tracking.Data[second].Single().PatientGUID);
            tracking.RemoveForExistingAssignment(patient, true);
            Assert.False(tracking.Data.ContainsKey(second));
        }

        [Fact]
        public void FirstFactoryMigratesTheOldTrackingFormat()
        {
            var patient = Guid.NewGuid();
            // The old layout maps each serial to a single record, while the current one keeps a
            // list of records per serial.
            var old = new Dictionary<string, DeviceSerialNumberUsageTrackingData>
            {
                { "OLD1", new DeviceSerialNumberUsageTrackingData { SerialNumber = "OLD1", PatientGUID = patient, IssuedDate = new DateTime(2025, 5, 1) } }
            };
            // Overwrites the tracking file in the data folder with the old layout.
            using (var stream = File.Create(Path.Combine(Utilities.DataFolderPath, "DeviceSerialNumberUsageTracking.bin")))
            {
                new BinaryFormatter().Serialize(stream, old);
            }

            // Clearing the private static field makes the next Factory call read the file instead
            // of reusing the loaded instance. GetField returns null if the name does not match the
            // field.
            FieldInfo singleton = typeof(DeviceSerialNumberUsageTracking).GetField("_deviceSerialNumberUsageTrackingObject", BindingFlags.Static | BindingFlags.NonPublic);
            singleton.SetValue(null, null);
            Assert.Equal(patient, DeviceSerialNumberUsageTracking.Factory().Data["OLD1"].Single().PatientGUID);

            // Clearing again forces a second read of the file after the first conversion, and that
            // read must still find the patient under OLD1.
            singleton.SetValue(null, null);
            Assert.Equal(patient, DeviceSerialNumberUsageTracking.Factory().Data["OLD1"].Single().PatientGUID);
        }

        [Fact]
        public void AutoIQTrialStatusIsAddedUpdatedAndRead()
        {
            var deviceStatus = DeviceStatusDataAccess.Factory();
            string serialNumber = "IQ" + Guid.NewGuid();

            // An unknown serial is expected to yield a new status for that serial that is not
            // added to the list.
            var unknown = deviceStatus.GetAutoIQTrialStatus(serialNumber);
            Assert.Equal(serialNumber, unknown.DeviceSerialNumber);
            Assert.DoesNotContain(unknown, deviceStatus);

            deviceStatus.AddorUpateAutoIQTrialStatus(unknown);
            var updated = new AutoIQTrialStatusData { DeviceSerialNumber = serialNumber };
            // A second call with the same serial is expected to replace the stored entry rather
            // than add one. The getter then returns that exact object, and only one entry carries
            // the serial.
            deviceStatus.AddorUpateAutoIQTrialStatus(updated);

            Assert.Same(updated, deviceStatus.GetAutoIQTrialStatus(serialNumber));
            Assert.Single(deviceStatus, s => s.DeviceSerialNumber == serialNumber);
            Assert.Throws<ArgumentNullException>(() => deviceStatus.AddorUpateAutoIQTrialStatus(null));
        }
    }
}
