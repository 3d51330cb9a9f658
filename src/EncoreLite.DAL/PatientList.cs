using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Encore.Logger;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
	/// <summary>
	/// Data access class for the patient list
	/// </summary>
	public class PatientList : DALBase<Dictionary<Guid, ListData>>
	{
		#region Private constants
		private const string FILE_NAME = "PatientList.bin";
		#endregion

		#region Private member variables
		/// <summary>
		/// Shared by every caller of Factory, and so is CurrentPatient.
		/// </summary>
		static PatientList _patientListObject;
		#endregion

		#region Construction methods
		/// <summary>
		/// Constructor
		/// </summary>
		private PatientList()
			: base(Utilities.DataFolderPath, FILE_NAME)
		{
		}

		/// <summary>
		/// Factory method to get a patient list data source
		/// </summary>
		/// <returns>A patient list data source</returns>
		public static PatientList Factory()
		{
			if (null == _patientListObject)
			{
				_patientListObject = new PatientList();
				_patientListObject.Load();
			}

			return _patientListObject;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the list of patient GUIDs
		/// </summary>
		public IDictionary<Guid, ListData> Patients
		{
			get
			{
				return this.Data;
			}
		}

		/// <summary>
		/// An optional currently selected patient data pointer (very useful to avoid loading this)
		/// </summary>
		public Patient CurrentPatient { get; private set; }

		/// <summary>
		/// The current patient GUID
		/// </summary>
		public Guid CurrentPatientGuid
		{
			get
			{
				if (this.CurrentPatient == null)
				{
					return Guid.Empty;
				}

				return this.CurrentPatient.Data.Guid;
			}
		}
		#endregion

		#region DAL Methods

		/// <summary>
		/// Load the patient list from file
		/// </summary>
		public override void Load()
		{
			base.Load(); // Load the patient list from file

			bool needSave = false;

			// needSave is false here, so the short-circuit never skips this scan. It runs first,
			// and adding a patient loads that patient's file.
			needSave = needSave || MakeSureAllPatientDirectoriesInList();
			// The call sits before "||" so it always runs. Swapping the operands would skip it
			// whenever the scan above found changes.
			needSave = MakeSureAllPatientsHaveDirectory() || needSave;

			if (needSave)
			{
				Save();
			}
		}

		/// <summary>
		/// Set the current patient.
		/// </summary>
		/// <param name="patientGuid">The patient's GUID, or Guid.Empty for no patient</param>
		/// <returns>True if the patient is found and set, else false</returns>
		public bool SetCurrentPatient(Guid patientGuid)
		{
			bool result = true;
			if (patientGuid == Guid.Empty)
			{
				this.CurrentPatient = null;
			}
			else if (this.Data.ContainsKey(patientGuid))
			{
				// Selecting the patient who is already current keeps the loaded object and does
				// not read it again.
				if (CurrentPatient == null || (CurrentPatient != null && CurrentPatient.Data.Guid != patientGuid))
				{
				this.CurrentPatient = new Patient(patientGuid);
				this.CurrentPatient.Load();
			}
			}else
			{
				// An unknown GUID leaves no current patient and returns false.
				this.CurrentPatient = null;
				result = false;
			}
			return result;

		}

		/// <summary>
		/// Add a new patient
		/// </summary>
		/// <param name="demographics"></param>
		public void AddPatient(PatientDemographics demographics, Guid guid)
		{
			// The patient file is written before the list entry. If the GUID is already listed,
			// Data.Add throws after that write.
			CurrentPatient = new Patient(guid); // New the patient object.
			CurrentPatient.Data.Demographics = demographics; // Copy the demographics over the current
			// A new patient has no interactions, so there is nothing for the date filter to do.
			CurrentPatient.Data.DateRangeFiltered = true; // We don't need to filer date ranges since we are saving demographics for the first time
			CurrentPatient.Save();  // Save the demographics file, automatically creating the folder and all other necessary files
			Data.Add(guid, CreateListDataFromDemographics(demographics, guid));
			Save();


		}

		/// <summary>
		/// Delete a patient
		/// </summary>
		/// <param name="patientGuid">The patient GUID</param>
		public void DeletePatient(Guid patientGuid)
		{
			if (Data.ContainsKey(patientGuid))
			{
				// The patient is deleted without being loaded first. CurrentPatient is always
				// reset to null below, even for an unknown GUID.
				CurrentPatient = new Patient(patientGuid); // New the patient object.
				CurrentPatient.Delete();
				Data.Remove(patientGuid);
				Save();

				// Remove until the "last" so that a device is not returned prior to its normal scheduled return
				DeviceSerialNumberUsageTracking deviceSerialNumberUsageTracking = DeviceSerialNumberUsageTracking.Factory();
				deviceSerialNumberUsageTracking.RemoveForExistingAssignment(patientGuid, true);

			}
			SetCurrentPatient(Guid.Empty);
		}

		/// <summary>
		/// Update the patient demographics for an existing patient
		/// </summary>
		/// <param name="updatedDemographics"></param>
		/// <param name="guid"></param>
		public void UpdatePatient(PatientDemographics updatedDemographics, Guid guid)
		{
			// An unknown GUID is ignored without error. A known one also becomes the current
			// patient and is loaded.
			if (SetCurrentPatient(guid))
			{
				CurrentPatient.Data.Demographics = updatedDemographics;
				CurrentPatient.Save();
				// The list entry is rebuilt so its search fields match the new demographics.
				Data[guid] = CreateListDataFromDemographics(updatedDemographics, guid);
				Save();
			}
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Make sure that we actually have all patient folders saved in the patient list
		/// </summary>
		/// <returns>True if the method found patients to fix up</returns>
		private bool MakeSureAllPatientDirectoriesInList()
		{
			bool needSave = false;

			if (PathExists)
			{
				string[] directories = Directory.GetDirectories(DataPath);
				foreach (string directory in directories)
				{
					try
					{
						// Names that are not GUIDs throw FormatException, which is logged, and the
						// folder is skipped.
						Guid patientGuid = new Guid(Path.GetFileName(directory));
						if (!Data.ContainsKey(patientGuid))
						{
							Patient patient = new Patient(patientGuid);
							patient.Load();
							// Loading the patient runs its own interaction checks, which may save
							// that patient's file.
							Data.Add(patientGuid, CreateListDataFromDemographics(patient.Data.Demographics, patientGuid));
							needSave = true;
						}
					}
					catch (Exception ex)
					{
						Log.LogError(string.Format("An error occurred while scanning patient folder {0}", directory), ex, MethodBase.GetCurrentMethod().DeclaringType);
					}
				}
			}

			return needSave;
		}

		/// <summary>
		/// Create a list data object from the given demographics data
		/// </summary>
		/// <param name="demographics"></param>
		/// <param name="guid"></param>
		private ListData CreateListDataFromDemographics(PatientDemographics demographics, Guid guid)
		{
			// demographics.Address must be non-null, or this throws NullReferenceException.
			return new ListData() 
			{ 
				Address1 = demographics.Address.Street1, 
				CellPhone = demographics.CellPhone,
				EMail = demographics.Email,
				GUID = guid,
				HomePhone = demographics.HomePhone,
				Name = Utilities.FormatName(demographics.FirstName, demographics.LastName),
				PatientID = demographics.Id								
			};
		}

		/// <summary>
		/// Goes through the Patient list data and removes any PT's where there is no directory
		/// </summary>
		/// <returns></returns>
		private bool MakeSureAllPatientsHaveDirectory()
		{
			bool needSave = false;

            // Keys are copied first so entries can be removed while looping.
            Guid[] guids = new Guid[this.Data.Count];
            this.Data.Keys.CopyTo(guids, 0);
            string directoryName;
             DirectoryInfo directory;
            foreach (Guid guid in guids)
            {
                directoryName = Path.Combine(this.DataPath, guid.ToString());
                directory = new DirectoryInfo(directoryName);
                if (!directory.Exists)
                {
                    this.Data.Remove(guid);
                    needSave = true;
                }
            }

			return needSave;
		}

		#endregion
	}
}
