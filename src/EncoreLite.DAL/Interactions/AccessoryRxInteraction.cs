using System;
using System.IO;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.Prescription;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
  /// <summary>
  /// One prescription interaction, stored at
  /// DataFolderPath/{patientGuid}/{interactionGuid}/AccessoryRxInteraction.bin, so each interaction
  /// has its own directory.
  /// </summary>
  public class AccessoryRxInteraction : DALBase<AccessoryPrescriptionData>, IInteractionManager
  {
    private const string FILENAME = "AccessoryRxInteraction.bin";

    public AccessoryRxInteraction(Guid patientGuid, Guid interactionGuid) : base(Path.Combine(Path.Combine(Utilities.DataFolderPath, patientGuid.ToString()), interactionGuid.ToString()), FILENAME)
    {
      PatientGuid = patientGuid;
      // These values are set on the fresh instance; a later Load replaces Data with the file's
      // contents.
      Data.InteractionGUID = interactionGuid;
      Data.EntityId = interactionGuid.ToString();
    }

    /// <summary>
    /// Gets the patient unique identifier.
    /// </summary>
    /// <value>The patient unique identifier.</value>
    public Guid PatientGuid { get; private set; }

    /// <summary>
    /// Saves this instance.
    /// </summary>
    public override void Save()
    {
      // Checked before base.Save writes the file. The first save stamps the creation fields, and
      // later saves stamp only the update fields.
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

      // Update the patients interaction list, since this is a new, or modified interaction.
      var patientList = PatientList.Factory();

      // The patient's summary is refreshed only when the patient is found; otherwise the file is
      // still written.
      if (patientList.SetCurrentPatient(PatientGuid))
      {
        var patient = patientList.CurrentPatient;

        patient.SaveInteraction(InteractionSummary);
      }
    }

    /// <summary>
    /// Deletes this instance.
    /// </summary>
    public override void Delete()
    {
      base.Delete();

      if(Directory.Exists(DataPath))
      {
        // Read-only files would make the recursive delete fail, so the flag is cleared across the
        // whole subtree first.
        foreach (var filePath in Directory.GetFiles(DataPath, "*.*", SearchOption.AllDirectories))
        {
          // Clear the read-only bit from the files in this transaction directory.
          var attributes = File.GetAttributes(filePath);
          if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
          {
            File.SetAttributes(filePath, attributes & (~FileAttributes.ReadOnly));
          }
        }

        // Removes the whole interaction directory, including any files besides the .bin.
        Directory.Delete(DataPath, true);
      }
    }

    /// <summary>
    /// Gets the interaction data.
    /// </summary>
    /// <value>The interaction data.</value>
    public InteractionBaseDT InteractionData { get { return Data; } }

    /// <summary>
    /// Gets the interaction summary.
    /// </summary>
    /// <value>The interaction summary.</value>
    public IInteractionSummary InteractionSummary { get { return Data.AsInteractionSummary; } }
  }
}
