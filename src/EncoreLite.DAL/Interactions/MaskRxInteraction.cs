/*
 * Stores one mask prescription interaction as a file under
 * DataFolderPath/patientGuid/interactionGuid, and pushes its summary to the owning patient
 * whenever it is saved. The constructor tags Data with the interaction id, used both as
 * InteractionGUID and as the text EntityId. Save chooses between Created and Updated stamps before
 * writing. Delete clears read-only flags and then removes the interaction's whole folder.
 */
using System;
using System.IO;
using Encore.DataContainers;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.Prescription;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Manages the Mask Rx interactions
    /// </summary>
    public class MaskRxInteraction : DALBase<MaskPrescriptionData>, IInteractionManager
    {
        #region Private Fields

        /// <summary>
        /// Name of the file inside the interaction folder; renaming it would leave interactions
        /// already saved under the old name unreachable.
        /// </summary>
        private const string FILENAME = @"MaskRxInteraction.bin";

        #endregion

        #region ctor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="patientGuid">Patient Guid</param>
        /// <param name="interactionGuid">Interaction Guid</param>
        public MaskRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(Path.Combine(Path.Combine(Utilities.DataFolderPath, patientGuid.ToString()), interactionGuid.ToString()),
                   FILENAME)
        {
            PatientGuid = patientGuid;
            Data.InteractionGUID = interactionGuid;
            // Set after the base constructor has run, so these values overwrite whatever ids the
            // base-provided Data object carried.
            Data.EntityId = interactionGuid.ToString();
        }

        #endregion

        #region properties

        public Guid PatientGuid { get; private set; }

        #endregion

        #region Public Methods
        public override void Save()
        {
            // When no file exists yet, this is the first save and only CreatedBy/CreatedTime are
            // set; later saves touch only the Updated pair, in UTC.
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

            // Written before the patient is updated; if this throws, the patient summary is never
            // touched.
            base.Save();

            PatientList patientList = PatientList.Factory();

            // When SetCurrentPatient returns false, the summary is not saved to the patient,
            // although the mask file is already written.
            if (patientList.SetCurrentPatient(PatientGuid))
            {
                var patient = patientList.CurrentPatient;
                patient.SaveInteraction(this.InteractionSummary);
            }
        }

        public override void Delete()
        {
            base.Delete();

            if (Directory.Exists(DataPath))
            {
                // Searches all subfolders, because the recursive delete below throws if any file
                // anywhere in the tree is read-only.
                foreach (var file in Directory.GetFiles(DataPath, "*.*",
                                         SearchOption.AllDirectories))
                {
                    var attribute = File.GetAttributes(file);
                    if ((attribute & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(file, attribute & ~FileAttributes.ReadOnly);
                    }
                }

                // The recursive flag removes the folder together with every file and subfolder in
                // it, not just FILENAME.
                Directory.Delete(DataPath, true);
            }
        }
        #endregion

        #region IInteractionManager Implemention

        public InteractionBaseDT InteractionData
        {
            get
            {
                return Data;
            }
        }

        public IInteractionSummary InteractionSummary
        {
            get
            {
                // Evaluated from Data on every access rather than cached.
                return Data.AsInteractionSummary;
            }
        }
        #endregion
    }
}
