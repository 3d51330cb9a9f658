/*
 * Runs the library end to end against the data folder named on the command line. It imports the
 * master lists, builds the device list, then adds a physician, a patient of that physician and a
 * device prescription for the patient. Next it prints the patients, devices, masks and patient
 * messages. Finally it loads the patient afresh and prints the serial number of the last device
 * issued.
 */
using System;
using System.IO;
using EncoreLite.DAL;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL.Example
{
    /// <summary>
    /// Uses the library as the desktop program does, on the data folder given as the only argument.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Any other argument count prints the usage text and returns exit code 1 without
            // touching any data.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project examples/EncoreLite.DAL.Example -- <data folder>");
                return 1;
            }

            // Relative arguments resolve against the current directory; the path is set before any
            // import or factory call, because the data access classes work under it.
            Utilities.DataFolderPath = Path.GetFullPath(args[0]);

            // Import the shipped master lists and build the device list from the device definitions.
            EquipmentMaster.UpdateEquipmentLists();
            PatientMessageMaster.UpdatePatientMessageData();
            DeviceList deviceList = DeviceList.Factory();

            // Add a physician, a patient of that physician and the device issued to the patient.
            var physician = new PhysicianData { PhysicianGuid = Guid.NewGuid(), FirstName = "Jane", LastName = "Smith", Title = "Dr" };
            PhysicianList.Factory().AddPhysician(physician);

            // The PhysicianGuid links the patient to the physician added just above.
            var demographics = new PatientDemographics { FirstName = "John", LastName = "Doe", Id = "P-1001", PhysicianGuid = physician.PhysicianGuid };
            Guid patientGuid = Guid.NewGuid();
            PatientList patientList = PatientList.Factory();
            patientList.AddPatient(demographics, patientGuid);

            var deviceRx = new DeviceRxInteraction(patientGuid, Guid.NewGuid());
            deviceRx.Data.SerialNumber = "J12345678";
            deviceRx.Data.DateIssued = DateTime.UtcNow;
            // Save comes before the new Patient is loaded below, so the issued device is there to
            // find.
            deviceRx.Save();

            Console.WriteLine("Patients:");
            foreach (ListData patient in patientList.Patients.Values)
            {
                Console.WriteLine("  {0} ({1})", patient.Name, patient.PatientID);
            }

            // Each device's support flag is printed beside the clinic's configured country.
            Console.WriteLine("Devices (supported in {0}):", Settings.Factory().Data.Address.Country);
            foreach (DeviceData device in deviceList)
            {
                Console.WriteLine("  {0}: {1}", device.Description, device.SupportedInCountry ? "yes" : "no");
            }

            Console.WriteLine("Masks:");
            foreach (MaskData mask in MaskList.Factory())
            {
                Console.WriteLine("  {0}", mask.Description);
            }

            Console.WriteLine("Patient messages:");
            foreach (PatientMessageData message in PatientMessageList.Factory())
            {
                Console.WriteLine("  {0}: {1}", message.message.MessageID, message.message.MessageText);
            }

            var newPatient = new Patient(patientGuid);
            newPatient.Load();
            Console.WriteLine("Last device serial number of {0}: {1}", patientList.Patients[patientGuid].Name, newPatient.GetLastDeviceSN());
            return 0;
        }
    }
}
