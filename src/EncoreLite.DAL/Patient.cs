using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Linq;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;
using Encore.Exception;
using Encore.Logger;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;
using Zentevik.Obtedex.ActiveReports.DataContainers;


namespace EncoreLite.DAL
{	
	/// <summary>
	/// Handles storing and retrieving patient specific data.
	/// </summary>
	public class Patient : DALBase<PatientData>
	{
		#region Private constants
		private const string FILENAME = "Patient.bin";
		#endregion

		/// <summary>
		/// Constructor for Patient
		/// </summary>
		/// <param name="patientGuid">The GUID for this patient</param>
		public Patient(Guid patientGuid)
			: base(Path.Combine(Utilities.DataFolderPath, patientGuid.ToString()), FILENAME)
		{
			// Set now so that a patient that has never been saved already carries its GUID. Each
			// patient has its own folder, named by that GUID.
			this.Data.Guid = patientGuid;
		}

		#region Base Class implementations
		/// <summary>
		/// Load this patient's data from file
		/// </summary>
		public override void Load()
		{
			// Order matters: read the file, add interaction folders not yet listed, then drop list
			// entries whose folder is gone. Each helper may call Save, so Load can write to disk.
			base.Load();

			// Make sure every interacting listed in the patient file actually exists
			MakeSureAllInteractionsInList();
			MakeSureAllInteractionsExist();

			// Pre-filter the date range on the interaction data in memory
			if (!this.Data.DateRangeFiltered)
			{
				// Runs only once per patient. MakeSureInteractionDatesAreValid sets and saves
				// DateRangeFiltered.
				MakeSureInteractionDatesAreValid();
			}
		}

		/// <summary>
		/// Save this object to file
		/// </summary>
		public override void Save()
		{
			// FileExists is checked before base.Save writes the file. The first save stamps
			// Created*, later saves stamp Updated*, both in UTC.
			if (!FileExists)
			{
				Data.CreatedBy = Utilities.CurrentUserName;
				Data.CreatedTime = DateTime.UtcNow;
			}
			else
			{
				Data.UpdatedBy = Utilities.CurrentUserName;
				Data.UpdatedTime = DateTime.UtcNow;
			}

			base.Save();
		}

		/// <summary>
		/// Delete this data from disk
		/// </summary>
		public override void Delete()
		{
			// The ReadOnly flag is cleared first because a recursive Directory.Delete throws
			// UnauthorizedAccessException on read-only files.
			base.Delete();

			if (PathExists)
			{
				//Make sure the read-only flag is removed from all the files.
				string[] filenames = Directory.GetFiles(DataPath, "*.*", SearchOption.AllDirectories);
				foreach (string filename in filenames)
				{
					FileAttributes attr = File.GetAttributes(filename);
					if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						// XOR clears only the ReadOnly bit, which was just confirmed set, and
						// keeps the file's other attributes.
						File.SetAttributes(filename, attr ^ FileAttributes.ReadOnly);
					}
				}

				// Remove patient folder and all it's subfolders/files
				Directory.Delete(DataPath, true);
			}
		}
		#endregion // DAL impl.

		#region Public data methods

		/// <summary>
		/// Save an interaction to memory, and update the cache on disk.
		/// </summary>
		/// <param name="interactionData">The interaction data to save</param>
		public void SaveInteraction(IInteractionSummary interactionData)
		{
		    if (interactionData == null)
		    {
		        throw new ArgumentNullException("interactionData");
		    }
            // Adds or replaces by InteractionGuid. Every call rewrites the whole patient file.
            if (!Data.Interactions.ContainsKey(interactionData.InteractionGuid))
			{
				Data.Interactions.Add(interactionData.InteractionGuid, interactionData);
			}
			else
			{
				Data.Interactions[interactionData.InteractionGuid] = interactionData;
			}

			// Updates the interactions on the disk
			Save();
		}

		/// <summary>
		/// Remove an interaction from memory, and update the cache on disk.
		/// </summary>
		/// <param name="interactionGuid">The GUID of the interaction to delete</param>
		public void DeleteInteraction(Guid interactionGuid)
		{
			if (Data.Interactions.ContainsKey(interactionGuid))
			{
				// The interaction's own data is deleted before its summary is removed. If
				// GetInteractionManager throws for an unsupported type, the summary stays listed
				// and nothing is saved.
				IInteractionManager interactionManager = GetInteractionManager(interactionGuid);
				if (interactionManager != null)
				{
					interactionManager.Delete();
				}
				Data.Interactions.Remove(interactionGuid);

				// Updates the interactions on the disk
				Save();
			}
		}


		/// <summary>
		/// Get a dictionary of all interactions from this patient by interaction type
		/// </summary>
		/// <param name="interactionType">The type of interaction</param>
		/// <returns>A dictionary of interaction data summaries</returns>
		public IDictionary<Guid, IInteractionSummary> GetInteractionsByType(InteractionTypes interactionType)
		{
			// A new dictionary is built, but it holds the same summary objects, so changes made
			// through it also change the patient data.
			IDictionary<Guid, IInteractionSummary> result = new Dictionary<Guid, IInteractionSummary>();
			foreach (KeyValuePair<Guid, IInteractionSummary> nextInteractionSummary in Data.Interactions)
			{
				if (nextInteractionSummary.Value.InteractionType == interactionType)
				{
					result.Add(nextInteractionSummary.Key, nextInteractionSummary.Value);
				}
			}
			return result;
		}

		/// <summary>
		/// Get the most recent interaction from this patient by interaction type
		/// </summary>
		/// <param name="interactionType">The type of interaction</param>
		/// <returns>The most recent interaction summary, or null if there is none</returns>
		public IInteractionSummary GetLastInteractionByType(InteractionTypes interactionType)
		{
			IInteractionSummary lastInteractionSummary = null;

			DateTime lastInteractionDate = DateTime.MinValue;
			IDictionary<Guid, IInteractionSummary> interactionList = GetInteractionsByType(interactionType);
			foreach (IInteractionSummary interactionSummary in interactionList.Values)
			{
				// ">=" means that on equal dates the entry enumerated later wins, and an entry
				// dated DateTime.MinValue can still be returned. Null is returned only when there
				// is no interaction of the type.
				if (interactionSummary.InteractionDate >= lastInteractionDate)
				{
					lastInteractionSummary = interactionSummary;
					lastInteractionDate = lastInteractionSummary.InteractionDate;
				}
			}

			return lastInteractionSummary;
		}

		/// <summary>
		/// Gets an interaction by it's Interaction ID
		/// </summary>
		/// <param name="interactionType">Type of interaction to look for</param>
		/// <param name="interactionID">The Interaction ID for the interaction; Also known as
		/// HashCode of the interaction GUId</param>
		/// <returns>Interaction Summary data</returns>
		public IInteractionSummary GetInteractionByID(InteractionTypes interactionType, int interactionID)
		{

			IDictionary<Guid, IInteractionSummary> interactionList = GetInteractionsByType(interactionType);
			foreach (IInteractionSummary interactionSummary in interactionList.Values)
			{
				// The ID is Math.Abs of the GUID hash, so hashes h and -h give the same ID and the
				// first match is returned. A hash of int.MinValue makes Math.Abs throw
				// OverflowException.
				if (interactionID == Math.Abs(interactionSummary.InteractionGuid.GetHashCode()))
				{
					return interactionSummary;
				}
			}

			return null;
		}

		/// <summary>
		/// Return a list of downloads that fall in the given date range based on the therapy period of the download
		/// </summary>
		/// <param name="rawStartDate">The raw start date</param>
		/// <param name="rawEndDate">The raw end date</param>
		/// <returns>A list of download summaries</returns>
		public IList<DeviceDownloadSummary> GetDownloads(DateTime rawStartDate, DateTime rawEndDate)
		{
			IList<DeviceDownloadSummary> resultList = new List<DeviceDownloadSummary>();

			IDictionary<Guid, IInteractionSummary> downloadList = GetInteractionsByType(InteractionTypes.Download);
			foreach (IInteractionSummary interactionSummary in downloadList.Values)
			{
				DeviceDownloadSummary downloadInteractionSummary = interactionSummary as DeviceDownloadSummary;
				if (downloadInteractionSummary != null)
				{
					// Overlap test with inclusive ends. A download covering days 1–5 matches a
					// query for days 5–9. Download entries that are not DeviceDownloadSummary are
					// skipped.
					if (downloadInteractionSummary.RawTherapyStartDate <= rawEndDate && downloadInteractionSummary.RawTherapyEndDate >= rawStartDate)
					{
						resultList.Add(downloadInteractionSummary);
					}
				}
			}

			return resultList;
		}

		/// <summary>
		/// Get the interaction manager that can manager a given interaction guid
		/// </summary>
		/// <param name="interactionGuid">The interaction GUID to get a manager for</param>
		/// <returns>An interaction manager to manage the data, already loaded</returns>
		public IInteractionManager GetInteractionManager(Guid interactionGuid)
		{
			IInteractionManager interactionManager = null;

			if (Data.Interactions.ContainsKey(interactionGuid))
			{
				IInteractionSummary interactionSummary = Data.Interactions[interactionGuid];

				// Each manager is built from the patient GUID plus the interaction GUID. Any type
				// not listed throws before a manager exists.
				switch (interactionSummary.InteractionType)
				{
					case InteractionTypes.Download:
						interactionManager = new DownloadInteraction(Data.Guid, interactionSummary.InteractionGuid);
						break;
					case InteractionTypes.DeviceRx:
						interactionManager = new DeviceRxInteraction(Data.Guid, interactionSummary.InteractionGuid);
						break;
					case InteractionTypes.AccessoryRx:
						interactionManager = new AccessoryRxInteraction(Data.Guid, interactionSummary.InteractionGuid);
						break;
					case InteractionTypes.MaskRx:
						interactionManager = new MaskRxInteraction(Data.Guid, interactionSummary.InteractionGuid);
						break;
					case InteractionTypes.HumidifierRx:
						interactionManager = new HumidifierRxInteraction(Data.Guid, interactionSummary.InteractionGuid);
						break;
					case InteractionTypes.PerformanceCheckCode:
						interactionManager = new PerformanceCheckCodeInteraction(Data.Guid, interactionSummary.InteractionGuid);
						break;
					case InteractionTypes.PatientMessage:
						interactionManager = new PatientMessageInteraction(Data.Guid, interactionSummary.InteractionGuid);
						break;
					default:
						throw new EncoreNetException(string.Format(CultureInfo.CurrentCulture, "Unsupported interaction type encountered: {0}", interactionSummary.InteractionType.ToString()));
				}
				try
				{
					// A failed Load is swallowed and the manager is still returned. IsValid is
					// changed only in memory and is not saved here.
					interactionManager.Load();
				}
				catch (Exception)
				{
					// This should never happen, and should not be relied on by any processing
					if (interactionSummary is DeviceRxSummary)
					{
						(interactionSummary as DeviceRxSummary).IsValid = false;
					}
				}
			}

			return interactionManager;
		}

		/// <summary>
		/// Convert this EncoreLite patient info to a PatientDemographics object
		/// </summary>
		/// <returns></returns>
		public Encore.DataContainers.PatientDemographics ConvertPatientDemographics()
		{
			Encore.DataContainers.PatientDemographics patientDemographics = Data.Demographics.AsPatientDemographics;
			patientDemographics.PatientGUID = Data.Guid;
			Settings settings = Settings.Factory();

			patientDemographics.TimeZoneOffset = Utilities.TimeZoneOffset;

			patientDemographics.StartOfDayHour = Utilities.StartOfDayHour;

			// The patient's LS value is used only when greater than zero. Zero or a negative value
			// falls back to the facility setting.
			patientDemographics.LsValue = Data.Demographics.LSValue > 0 ? Data.Demographics.LSValue : settings.Data.LSValue;
			patientDemographics.FacilityName = settings.Data.Name;
			patientDemographics.FacilityAddress = settings.Data.Address.Street1;
			patientDemographics.FacilityAddress2 = settings.Data.Address.Street2;
			patientDemographics.FacilityCity = settings.Data.Address.City;
			patientDemographics.FacilityState = settings.Data.Address.State;
			patientDemographics.FacilityPostalCode = settings.Data.Address.PostalCode;

			// Physician fields are filled only when the GUID is set and found in the physician
			// list. Otherwise they stay as AsPatientDemographics left them.
			if (Data.Demographics.PhysicianGuid != Guid.Empty)
			{
				PhysicianList physicianList = PhysicianList.Factory();
				if (physicianList.Data.ContainsKey(Data.Demographics.PhysicianGuid))
				{
					PhysicianData physicianData = physicianList.Data[Data.Demographics.PhysicianGuid];
					patientDemographics.SleepDoctorAddress1 = physicianData.Address.Street1;
					patientDemographics.SleepDoctorAddress2 = physicianData.Address.Street2;
					patientDemographics.SleepDoctorCity = physicianData.Address.City;
					patientDemographics.SleepDoctorEmail = physicianData.Email;
					patientDemographics.SleepDoctorFirstName = physicianData.FirstName;
					patientDemographics.SleepDoctorGroupPractice = physicianData.Group;
					patientDemographics.SleepDoctorLastName = physicianData.LastName;
					patientDemographics.SleepDoctorPhone = physicianData.Phone;
					patientDemographics.SleepDoctorPostal = physicianData.Address.PostalCode;
					patientDemographics.SleepDoctorState = physicianData.Address.State;
					patientDemographics.SleepDoctorTitle = physicianData.Title;
					patientDemographics.SleepDoctorFax = physicianData.Fax;
					patientDemographics.SleepDoctorCountry = physicianData.Address.Country;
				}
			}

			return patientDemographics;
		}

		/// <summary>
		/// Converts the Patient to an ActiveReports patient
		/// </summary>
		/// <returns></returns>
		public Zentevik.Obtedex.ActiveReports.DataContainers.Patient ConvertToActiveReportsPatient()
		{
			Zentevik.Obtedex.ActiveReports.DataContainers.Patient patient = new Zentevik.Obtedex.ActiveReports.DataContainers.Patient();
			Settings settings = Settings.Factory();

			patient.FirstName = Data.Demographics.FirstName;
			patient.LastName = Data.Demographics.LastName;
			patient.PatientAddress = new Encore.Utilities.DataContainers.AddressDC();
			patient.PatientAddress.Street1 = Data.Demographics.Address.Street1;
			patient.PatientAddress.Street2 = Data.Demographics.Address.Street2;
			patient.PatientAddress.City = Data.Demographics.Address.City;
			patient.PatientAddress.State = Data.Demographics.Address.State;
			patient.PatientAddress.PostalCode = Data.Demographics.Address.PostalCode;
			patient.PatientAddress.Country = Data.Demographics.Address.Country;
			patient.PatientAddress.CountryName = Data.Demographics.Address.CountryName;

			patient.HomePhone = Data.Demographics.HomePhone;
			patient.WorkPhone = Data.Demographics.WorkPhone;
			patient.Email = Data.Demographics.Email;
			patient.FacilityPatientID = Data.Demographics.Id;

			patient.PatientTimeZoneOffset = Utilities.TimeZoneOffset;

			patient.StartOfDayHour = Utilities.StartOfDayHour;

			// Same LS rule as ConvertPatientDemographics: only a positive patient value overrides
			// the facility value.
			patient.LsValue = Data.Demographics.LSValue > 0 ? Data.Demographics.LSValue : settings.Data.LSValue;

			patient.Office = new Zentevik.Obtedex.ActiveReports.DataContainers.Office();
			patient.Office.FacilityName = settings.Data.Name;
			patient.Office.OfficeAddress = new Encore.Utilities.DataContainers.AddressDC();
			patient.Office.OfficeAddress.Street1 = settings.Data.Address.Street1;
			patient.Office.OfficeAddress.Street2 = settings.Data.Address.Street2;
			patient.Office.OfficeAddress.City = settings.Data.Address.City;
			patient.Office.OfficeAddress.State = settings.Data.Address.State;
			patient.Office.OfficeAddress.PostalCode = settings.Data.Address.PostalCode;

			if (Data.Demographics.PhysicianGuid != Guid.Empty)
			{
				PhysicianList physicianList = PhysicianList.Factory();
				if (physicianList.Data.ContainsKey(Data.Demographics.PhysicianGuid))
				{
					PhysicianData physicianData = physicianList.Data[Data.Demographics.PhysicianGuid];
					// SleepDoctor is assigned only here, when the physician is set and found.
					patient.SleepDoctor = new Physician();
					patient.SleepDoctor.FirstName = physicianData.FirstName;
					patient.SleepDoctor.LastName = physicianData.LastName;
					patient.SleepDoctor.GroupPractice = physicianData.Group;
					patient.SleepDoctor.Title = physicianData.Title;
					patient.SleepDoctor.Address = new Encore.Utilities.DataContainers.AddressDC();
					patient.SleepDoctor.Address.Street1 = physicianData.Address.Street1;
					patient.SleepDoctor.Address.Street2 = physicianData.Address.Street2;
					patient.SleepDoctor.Address.City = physicianData.Address.City;
					patient.SleepDoctor.Address.State = physicianData.Address.State;
					patient.SleepDoctor.Address.PostalCode = physicianData.Address.PostalCode;
					patient.SleepDoctor.Address.Country = physicianData.Address.Country;
					patient.SleepDoctor.ContactMethods.SetValue(ContactMethodType.Email, physicianData.Email);
					patient.SleepDoctor.ContactMethods.SetValue(ContactMethodType.Phone, physicianData.Phone);
					patient.SleepDoctor.ContactMethods.SetValue(ContactMethodType.Fax, physicianData.Fax);
				}
			}

			return patient;
		}

		/// <summary>
		/// Gets the last serial number for a device containing this patient
		/// </summary>
		/// <returns></returns>
		public string GetLastDeviceSN()
		{
			string snResult = string.Empty;
			DeviceSerialNumberUsageTracking deviceSerialNumberUsageTracking = DeviceSerialNumberUsageTracking.Factory();

			// Filter the list of connecting Patients and Devices
            var trackingLists = from item in deviceSerialNumberUsageTracking where item.Exists(i => i.PatientGUID == Data.Guid) select item;
            var collector = new List<DeviceSerialNumberUsageTrackingData>();
            foreach (List<DeviceSerialNumberUsageTrackingData> trackingList in trackingLists)
            {
                var patientTracking = from tracking in trackingList
                     where tracking.PatientGUID == Data.Guid
                     select tracking;               
                
                collector.AddRange(patientTracking);
            }


            // collector is never null. An empty result returns string.Empty.
            if (collector != null && collector.Count > 0)
			{
                // OrderBy is stable, so among entries with the same IssuedDate the first one
                // collected is returned.
                var trackingByIssuedDate = from tracking in collector
                                   orderby tracking.IssuedDate descending
                                   select tracking;

                var lastTracking = trackingByIssuedDate.FirstOrDefault();

                if (lastTracking != null)
				{
					snResult = lastTracking.SerialNumber;
				}
			}

			return snResult;
			
		}

		#endregion

        #region Helper methods

		/// <summary>
		/// Find all currently saved interactions and make sure they are added to the patient's summary list.
		/// </summary>
		private void MakeSureAllInteractionsInList()
		{
			if (PathExists)
			{
				bool needSave = false;

				// Load every directory that has a valid GUID as a interaction
				string[] directories = Directory.GetDirectories(DataPath);
				foreach (string directory in directories)
				{
					try
					{
						// Try to convert the directory to an interaction GUID
						Guid interactionGuid = new Guid(Path.GetFileName(directory));

						// Make sure it's not already in our list
						if (!Data.Interactions.ContainsKey(interactionGuid))
						{
							// Try to load as a download
							DownloadInteraction downloadInteraction = new DownloadInteraction(Data.Guid, interactionGuid);
							// Download is tried first. Only PhaseData or Complete downloads are
							// written back through their own manager. No summary is added here and
							// needSave is not set.
							downloadInteraction.Load();
							if (downloadInteraction.UploadStatus == DeviceDataUploadStatus.PhaseData || downloadInteraction.UploadStatus == DeviceDataUploadStatus.Complete)
							{
								downloadInteraction.Save();
							}
							else
							{
								// Try to load as an Rx
								DeviceRxInteraction deviceRxInteraction = new DeviceRxInteraction(Data.Guid, interactionGuid);
								// Other statuses fall through to the Rx probes in a fixed order:
								// DeviceRx, AccessoryRx, MaskRx, HumidifierRx, PatientMessage. The
								// first whose file exists is listed. A folder matching none stays
								// unlisted.
								if (deviceRxInteraction.FileExists)
								{
									deviceRxInteraction.Load();
									Data.Interactions.Add(interactionGuid, deviceRxInteraction.InteractionSummary);
									needSave = true;
								}
								else
								{
									AccessoryRxInteraction accessoryRxInteraction = new AccessoryRxInteraction(Data.Guid, interactionGuid);
									if (accessoryRxInteraction.FileExists)
									{
										accessoryRxInteraction.Load();
										Data.Interactions.Add(interactionGuid, accessoryRxInteraction.InteractionSummary);
										needSave = true;
									}
									else
									{
										MaskRxInteraction maskRxInteraction = new MaskRxInteraction(Data.Guid, interactionGuid);
										if (maskRxInteraction.FileExists)
										{
											maskRxInteraction.Load();
											Data.Interactions.Add(interactionGuid, maskRxInteraction.InteractionSummary);
											needSave = true;
										}
										else
										{
											HumidifierRxInteraction humidifierRxInteraction = new HumidifierRxInteraction(Data.Guid, interactionGuid);
											if (humidifierRxInteraction.FileExists)
											{
												humidifierRxInteraction.Load();
												Data.Interactions.Add(interactionGuid, humidifierRxInteraction.InteractionSummary);
												needSave = true;
											}

											else
											{
												PatientMessageInteraction patientMessageInteraction = new PatientMessageInteraction(Data.Guid, interactionGuid);
												if (patientMessageInteraction.FileExists)
												{
													patientMessageInteraction.Load();
													Data.Interactions.Add(interactionGuid, patientMessageInteraction.InteractionSummary);
													needSave = true;
												}
											}
										}
									}
								}
							}

						}
					}
					catch (Exception ex)
					{
						// One unreadable folder does not stop the scan of the rest.
						Log.LogError(string.Format(CultureInfo.CurrentCulture, "An error occurred while scanning interaction folder {0}", directory), ex, MethodBase.GetCurrentMethod().DeclaringType);
					}
				}

				if (needSave)
				{
					// Single save after the scan, only if an Rx or message summary was added.
					Save();
				}
			}
		}

		/// <summary>
		/// Remove all interactions from the list whose folder no longer exists on the hard drive.
		/// </summary>
		private void MakeSureAllInteractionsExist()
		{
			bool needSave = false;

			if (PathExists)
			{
			    // Keys are copied first because removing from a Dictionary while enumerating it
			    // throws InvalidOperationException.
			    Guid[] guids = new Guid[this.Data.Interactions.Count];
                this.Data.Interactions.Keys.CopyTo(guids, 0);
			    string directoryName;
			    DirectoryInfo directory;
			    foreach (Guid guid in guids)
				{
			        directoryName = Path.Combine(this.DataPath, guid.ToString());
                    directory = new DirectoryInfo(directoryName);
				    if (!directory.Exists)
				    {
				        this.Data.Interactions.Remove(guid);
				        needSave = true;
				    }
				}
			}
			else if (this.Data.Interactions.Count > 0)
			{
                // Without the patient folder no interaction folder can exist, so every entry is
                // dropped.
                this.Data.Interactions.Clear();
				needSave = true;
			}

			if (needSave)
			{
				Save();
			}
		}

		/// <summary>
		/// Filter interaction dates beyond a valid range quickly, to prevent expensive pre-process filtering later.
		/// </summary>
		private void MakeSureInteractionDatesAreValid()
		{
			// Valid window runs from 1 Jan 1990 to 10 days after the current UTC time. Run on day
			// D, a download ending after D+10 counts as out of range.
			DateTime minDate = new DateTime(1990, 1, 1); // Start of EncoreLite1.0 project
			DateTime maxDate = DateTime.UtcNow + new TimeSpan(10 /*days*/, 0, 0, 0);

			// First make sure all the dates are valid (we have to do this because the download provider can only specify UTC dates)
			foreach (IInteractionSummary interactionSummary in Data.Interactions.Values)
			{
				// Only summary properties change in this pass. Removing entries must wait for the
				// second pass, or the Values enumeration would throw.
				if (interactionSummary is DeviceDownloadSummary)
				{
					DeviceDownloadSummary deviceDownloadSummary = (DeviceDownloadSummary)interactionSummary;
					// Only the start is checked against the lower bound and only the end against
					// the upper bound.
					if (deviceDownloadSummary.RawTherapyStartDate < minDate || deviceDownloadSummary.RawTherapyEndDate > maxDate)
					{
						DownloadInteraction downloadInteraction = new DownloadInteraction(Data.Guid, interactionSummary.InteractionGuid);
						downloadInteraction.Load();
						// Statuses other than PhaseData, Complete and Fail leave the dates
						// unchanged, and because the flag is set below they are not checked again.
						if (downloadInteraction.UploadStatus == DeviceDataUploadStatus.PhaseData || downloadInteraction.UploadStatus == DeviceDataUploadStatus.Complete)
						{
							// Reset the start and end dates to valid values
							deviceDownloadSummary.RawTherapyStartDate = downloadInteraction.Data.RawTherapyStartDate;
							deviceDownloadSummary.RawTherapyEndDate = downloadInteraction.Data.RawTherapyEndDate;
						}
						else if (downloadInteraction.UploadStatus == DeviceDataUploadStatus.Fail)
						{
							// The date is bad, and the upload failed, so just flag it as deleted (the user can never see it)
							deviceDownloadSummary.Deleted= true;
						}
					}
				}
			}

			// Now filter out any download summary's which are marked as deleted.
            Guid[] guids;
            if (this.Data.Interactions.Count > 0)
            {
                // Keys are copied again so entries can be removed while looping.
                guids = new Guid[this.Data.Interactions.Count];
                this.Data.Interactions.Keys.CopyTo(guids, 0);
                foreach (Guid guid in guids)
                {
                    IInteractionSummary interactionSummary = this.Data.Interactions[guid];
                    if (interactionSummary is DeviceDownloadSummary && ((DeviceDownloadSummary)interactionSummary).Deleted)
                    {
                        this.Data.Interactions.Remove(guid);
                    }
                }
            }

            // Update our flag to show we've date filtered, so we don't do this again unless we need to.
			Data.DateRangeFiltered = true;
			// Always saves, even when no summary changed, so that DateRangeFiltered is persisted.
			Save();
		}

		#endregion
	}
}
