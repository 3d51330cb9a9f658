/*
 * Reads the equipment master list and its schema as whole text files from the equipment master
 * folder, wrapping any read failure in a DataAccessException.
 */
using System;
using System.IO;
using Encore.Exception;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
  public static class EquipmentMasterDataAccess
  {
    private const string FILE_NAME = "EquipmentMaster.bin";

    public static string GetEquipmentMaster()
    {
      // The empty initial value never reaches the caller, because every failure path throws.
      var xmlString = string.Empty;

      try
      {
        var fileName = Path.Combine(Utilities.EquipmentMasterListPath, FILE_NAME);

        xmlString = File.ReadAllText(fileName);
      }
      catch (Exception ex)
      {
        throw new DataAccessException("Error getting equipment master list.", ex);
      }

      return xmlString;
    }

    public static string GetSchema()
    {
      var xmlString = string.Empty;

      try
      {
        var fileName = Path.Combine(Utilities.EquipmentMasterListPath, "EquipmentMasterXsd.bin");

        xmlString = File.ReadAllText(fileName);
      }
      catch (Exception ex)
      {
        // The inner exception keeps the original I/O cause for callers.
        throw new DataAccessException("Error getting schema for equipment master list.", ex);
      }

      return xmlString;
    }
  }
}
