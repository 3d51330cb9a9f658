/*
 * Stores one patient message interaction as a file under
 * DataFolderPath/patientGuid/interactionGuid and keeps the patient's summary of it current. Unlike
 * the prescription interactions, it sets only InteractionGUID, not EntityId, and each Save also
 * resets InteractionTime to the current UTC time. After writing, Save passes the summary to the
 * patient from PatientList. Delete removes the whole interaction folder after clearing read-only
 * flags.
 */
using System;
using System.IO;
using Encore.DataContainers;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Manages the PatientMessage interactions
    /// </summary>
    public class PatientMessageInteraction : DALBase<PatientMessageInteractionData>, IInteractionManager
    {
        #region Private Fields

        /// <summary>
        /// File name inside the interaction folder; interactions already saved become unreachable
        /// if it changes.
        /// </summary>
        private const string FILENAME = @"PatientMessageInteraction.bin";

        #endregion

        #region ctor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="patientGuid">Patient Guid</param>
        /// <param name="interactionGuid">PatientMessage Interaction unique ID</param>
        public PatientMessageInteraction(Guid patientGuid, Guid interactionGuid)
            : base(Path.Combine(Path.Combine(Utilities.DataFolderPath, patientGuid.ToString()), interactionGuid.ToString()),
                   FILENAME)
        {
            PatientGuid = patientGuid;
            // Set after the base constructor, so it replaces the id on the Data object the base
            // prepared.
            Data.InteractionGUID = interactionGuid;
        }
        #endregion

        #region properties

        public Guid PatientGuid { get; private set; }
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
                return Data.AsInteractionSummary;
            }
        }
        #endregion

        #region public methods

        public override void Save()
        {
            // A missing file marks the first save, which sets only the Created fields; every later
            // save sets only the Updated fields.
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

            // Set on every save, first or not, so InteractionTime always holds the time of the
            // latest save rather than the first one.
            Data.InteractionTime = DateTime.UtcNow;

            // The file is written before the patient summary, so a failure here leaves the patient
            // unchanged.
            base.Save();

            PatientList patientList = PatientList.Factory();

            // When SetCurrentPatient returns false, the patient gets no summary even though the
            // file was saved.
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
                // Read-only files anywhere in the tree would make the recursive delete below
                // throw, so the flag is cleared on each one first.
                foreach (var file in Directory.GetFiles(DataPath, "*.*",
                                         SearchOption.AllDirectories))
                {
                    var attribute = File.GetAttributes(file);
                    if ((attribute & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(file, attribute & ~FileAttributes.ReadOnly);
                    }
                }

                // Removes the entire interaction folder and everything in it.
                Directory.Delete(DataPath, true);
            }
        }
        #endregion
    }
}
