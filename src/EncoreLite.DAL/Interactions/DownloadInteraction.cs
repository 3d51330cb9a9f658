using System;
using System.IO;
using Encore.DataContainers;
using Encore.MediaController.Common;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Handles changing interaction data a download interaction
    /// </summary>
    public class DownloadInteraction : DALBase<DownloadInteractionData>, IInteractionManager
    {
        private const string FILENAME = "DownloadInteraction.bin";
        /// <summary>
        /// 50 series / AVApps smart card image file name
        /// </summary>
        const string SC_IMAGE_FILENAME = "SmartCard.bin";
        /// <summary>
        /// 30/40 series smart card iamge file name
        /// </summary>
        const string SC_IMAGE_FILENAME_ALT = "SmatCard.bin";

        /// <summary>
        /// Patient Guid
        /// </summary>
        public Guid PatientGuid { get; private set; }

        /// <summary>
        /// The loaded PTD object, or null if  loading failed
        /// </summary>
        public PatientTherapyDeviceData PTD { get; private set; }

        /// <summary>
        /// Byte array containing raw data
        /// </summary>
        public byte[] RawTherapyData { get; private set; }

        /// <summary>
        /// Gets the upload status of the interaction
        /// any value other than PhaseData or Complete is invalid
        /// </summary>
        public DeviceDataUploadStatus UploadStatus { get; private set; }

        /// <summary>
        /// Creates an interaction save object
        /// </summary>
        /// <param name="patientGuid">the patient guid to which the interaction belongs</param>
        public DownloadInteraction(Guid patientGuid, Guid interactionGuid)
            : base(System.IO.Path.Combine(System.IO.Path.Combine(Infrastructure.Utilities.DataFolderPath, patientGuid.ToString()), interactionGuid.ToString()), FILENAME)
        {
            // Files live under <data folder>\<patient GUID>\<interaction GUID>. Only the GUID is
            // set here; nothing is read until Load.
            this.PatientGuid = patientGuid;
            this.Data.InteractionGUID = interactionGuid; 
            this.PTD = null;
            this.RawTherapyData = null;
            this.UploadStatus = DeviceDataUploadStatus.NoData;

        }

        /// <summary>
        /// Sources are tried in order: the smart card image, then the unpacked flash card folder,
        /// then the serialized PTD when neither gave usable data. Only PhaseData and Complete count
        /// as usable.
        /// </summary>
        public override void Load()
        {
            base.Load();

            // Cleared before reading, so a missing folder leaves PTD null and the status NoData.
            PTD = null;
            RawTherapyData = null;
            this.UploadStatus = DeviceDataUploadStatus.NoData;
            if (!PathExists)
                return;

            PatientTherapyDeviceData tempPTD = null;
            byte[] tempRaw = null;
            // The stored time is kept unless a source is read; it then becomes that source's
            // creation time.
            DateTime interactionTime = this.Data.InteractionTime;

            string imageFile = System.IO.Path.Combine(DataPath, SC_IMAGE_FILENAME);

            // The alternate name is tried only when the primary image file is absent.
            if (!System.IO.File.Exists(imageFile))
                imageFile = System.IO.Path.Combine(DataPath, SC_IMAGE_FILENAME_ALT);

            // Smart card image
            if (System.IO.File.Exists(imageFile))
            {
                interactionTime = System.IO.File.GetCreationTimeUtc(imageFile);
                UploadStatus = MediaControllerUtilities.ReadCardDataFromDisk(imageFile, MCTransportTypes.btImage, String.Empty, out tempPTD, out tempRaw);
            }
            // Unpacked data (flash card)
            else
            {
                DirectoryInfo di = new DirectoryInfo(DataPath);

                // Flash card path is grandparentpath\flashcard1\flashcard2
                // We want the grandparent path into the media controller utils read
                if (di.Exists)
                {
                    DirectoryInfo[] childDirs = di.GetDirectories();
                    if (childDirs.GetLength(0) > 0)
                    {
                        // Only the first subfolder is read. DataPath is passed as the root and the
                        // subfolder name as the leaf.
                        interactionTime = childDirs[0].CreationTimeUtc;
                        string leaf = childDirs[0].Name;                       
                        UploadStatus = MediaControllerUtilities.ReadCardDataFromDisk(DataPath, MCTransportTypes.btPackedData, leaf, out tempPTD, out tempRaw);
                    }
                }
            }

            // Raw data next
            if ((UploadStatus != DeviceDataUploadStatus.PhaseData) && (UploadStatus != DeviceDataUploadStatus.Complete))
            {
                SerializedPTD psd = new SerializedPTD(DataPath);
                if (psd.FileExists)
                {
                    psd.Load();
                    tempPTD = psd.PTD;
                    tempRaw = psd.Data.SerializedData;
                    // A serialized PTD counts as PhaseData; a null one marks the load as Fail.
                    UploadStatus = tempPTD != null ? DeviceDataUploadStatus.PhaseData : DeviceDataUploadStatus.Fail;
                    interactionTime = psd.GetCreationDate();

                    // Patch waveform channels into working PTD.
                    if (tempPTD != null)
                    {
                        SerializedPTDChannelList spch = new SerializedPTDChannelList(DataPath);
                        if (spch.FileExists)
                        {
                            spch.Load();
                            // Waveform channels are stored in a separate file and replace the
                            // PTD's channel sets.
                            tempPTD.ChannelSets = spch.PTDChannels;
                        }
                    }
                }
            }

            if ((UploadStatus == DeviceDataUploadStatus.PhaseData) || (UploadStatus == DeviceDataUploadStatus.Complete))
            {
                // PTD must be set before the summary fields below, since HasChannelType reads it.
                PTD = tempPTD;
                RawTherapyData = tempRaw;
                this.Data.InteractionTime = interactionTime;

                // Fixing summary data from loaded PTD object.
                Data.RawTherapyStartDate = PTD.StartRange;
                Data.RawTherapyEndDate = PTD.EndRange;
                Data.ModelNumber = PTD.ModelNumber;
                Data.SerialNumber = PTD.SerialNumber;
                Data.HasOximetryData = HasChannelType(PeriodicChannelTypes.pctOximetry);
                Data.HasWaveFormData = HasChannelType(PeriodicChannelTypes.pctFlow); // BRICK-754
                Data.FirmwareVersion = PTD.DeviceFirmwareVersion;
            }


            // Raw bytes are kept whatever the status, so RawTherapyData can be non-null while PTD
            // is null.
            RawTherapyData = tempRaw;
        }
        /// <summary>
        /// Saves the file to the directory
        /// </summary>
        public override void Save()
        {
            // Created fields are set on the first save only and Updated fields on later ones, all
            // in UTC.
            if (!FileExists)
            {
                Data.CreatedBy = Infrastructure.Utilities.CurrentUserName;
                Data.CreatedTime = DateTime.UtcNow;
            }
            else
            {
                Data.UpdatedBy = Infrastructure.Utilities.CurrentUserName;
                Data.UpdatedTime = DateTime.UtcNow;
            }

            // The file is written before the patient stores this interaction's summary.
            base.Save();

            // Interactions are nested in patients in our data hierarchy so when someone saves his interaction, we need to update the patient
            PatientList pl = PatientList.Factory();
            // Save the interaction to the patient
            if (pl.SetCurrentPatient(PatientGuid))
            {
                // Reached only when the patient could be made current in the shared list;
                // otherwise the patient record is left unchanged.
                Patient currentPatient = pl.CurrentPatient;
                currentPatient.SaveInteraction(this.InteractionSummary);
            }
        }

        /// <summary>
        /// Gets the Interaction Data object
        /// </summary>
        public InteractionBaseDT InteractionData
        {
            get { return this.Data; }
        }

        /// <summary>
        /// Gets the summary of the interaction
        /// </summary>
        public IInteractionSummary InteractionSummary
        {
            get { return this.Data.AsInteractionSummary; }
        }

        public override void Delete()
        {
            base.Delete();

            // Whatever remains in the folder after base.Delete is removed too.
            if (PathExists)
            {
                // Remove the property modifier in the files which got read-only attributes.
                FileAttributes attributes;
                // Read-only flags are cleared first because Directory.Delete fails on read-only
                // files.
                string[] files = Directory.GetFiles(DataPath, "*.*", SearchOption.AllDirectories);
                foreach (string oFilePath in files)
                {
                    attributes = System.IO.File.GetAttributes(oFilePath);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        System.IO.File.SetAttributes(oFilePath, attributes & ~FileAttributes.ReadOnly);
                    }
                }
                // Recursively delete all sub folders.
                Directory.Delete(DataPath, true);
            }
        }

        /// <summary>
        /// Needs PTD set. Each channel is cast to PeriodicChannel, so any other channel type throws
        /// InvalidCastException; no channel sets gives false.
        /// </summary>
        private bool HasChannelType(PeriodicChannelTypes channelType)
        {
            if (PTD.ChannelSets != null)
            {
                foreach (var set in PTD.ChannelSets.Values)
                {
                    foreach (var channel in set)
                    {
                        var periodicChannel = (PeriodicChannel)channel;
                        if (periodicChannel.ChannelInfo.ChannelType == channelType)
                        {
                             return true;
                        }

                    }
                }
            }
            return false;
        }
    }
}
