using System;
using EncoreLite.DataContainers;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class PatientTests
    {
        [Fact]
        public void AddPatientWritesThePatientThatLoadReadsBack()
        {
            var guid = Guid.NewGuid();
            var physicianGuid = Guid.NewGuid();
            var demographics = new PatientDemographics { FirstName = "Ada", LastName = "Lovelace", PhysicianGuid = physicianGuid };
            demographics.Address.Street1 = "1 Main St";
            demographics.Address.City = "Springfield";

            PatientList.Factory().AddPatient(demographics, guid);

            var patient = new Patient(guid);
            patient.Load();
            Assert.Equal("Ada", patient.Data.Demographics.FirstName);
            Assert.Equal("Lovelace", patient.Data.Demographics.LastName);
            Assert.Equal("1 Main St", patient.Data.Demographics.Address.Street1);
            Assert.Equal("Springfield", patient.Data.Demographics.Address.City);
            Assert.Equal(physicianGuid, patient.Data.Demographics.PhysicianGuid);
            Assert.Equal("Lovelace, Ada", PatientList.Factory().Patients[guid].Name);
        }
    }
}
