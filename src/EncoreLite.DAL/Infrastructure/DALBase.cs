using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

using Encore.Logger;

namespace EncoreLite.DAL
{
  /// <summary>
  /// Base for a data set kept in one binary-serialized file at FileName. The new() constraint lets
  /// reference types start as an empty instance, so Data is non-null before any file exists.
  /// </summary>
  public abstract class DALBase<T> where T : new()
  {
    protected DALBase(string dataPath, string fileName)
    {
      DataPath = dataPath;
      FileName = Path.Combine(dataPath, fileName);
      // MinValue lies before any real write time, so the first Load always reads an existing file.
      LoadTimestamp = DateTime.MinValue;

      // default(T) is null only for reference types, so those get a fresh instance and value types
      // keep their default.
      Data = default(T) == null ? new T() : default(T);
    }

    /// <summary>
    /// Gets or sets the data path.
    /// </summary>
    /// <value>The data path.</value>
    public string DataPath
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets or sets the name of the file.
    /// </summary>
    /// <value>The name of the file.</value>
    public string FileName
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets a value indicating whether [path exists].
    /// </summary>
    /// <value><c>true</c> if [path exists]; otherwise, <c>false</c>.</value>
    public bool PathExists
    {
      get
      {
        // Checked against the disk on every access; nothing is cached.
        var path = new DirectoryInfo(DataPath);

        return path.Exists;
      }
    }

    /// <summary>
    /// Gets a value indicating whether [file exists].
    /// </summary>
    /// <value><c>true</c> if [file exists]; otherwise, <c>false</c>.</value>
    public bool FileExists
    {
      get
      {
        // False when the directory is missing, without looking for the file.
        if (PathExists)
        {
          var fileInfo = new FileInfo(FileName);

          return fileInfo.Exists;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Gets the data.
    /// </summary>
    /// <value>The data.</value>
    public T Data
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets or sets the load timestamp.
    /// </summary>
    /// <value>The load timestamp.</value>
    private DateTime LoadTimestamp
    {
      get;
      set;
    }

    /// <summary>
    /// Loads this instance.
    /// </summary>
    /// <exception cref="System.Runtime.Serialization.SerializationException"></exception>
    /// <exception cref="System.Exception"></exception>
    public virtual void Load()
    {
      try
      {
        // With no file, Data stays as it was, so a new store starts from the constructor's
        // instance.
        if (FileExists)
        {
          // We only need to update if the file has changed since our last load.
          var timestamp = GetLastModifiedDate();

          // Rereads only when the file's write time is later than the one recorded at the last
          // load or save. An unchanged file keeps the in-memory Data, including edits not yet
          // saved.
          if (timestamp > LoadTimestamp)
          {
            using (var fileStream = File.Open(FileName, FileMode.Open, FileAccess.Read))
            {
              var binForm = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new Encore.DAL.Serialization.EncoreTypeBinder() };

              Data = (T)binForm.Deserialize(fileStream);
            }

            // Capture the timestamp of the current file.
            LoadTimestamp = timestamp;
          }
        }
      }
      catch (SerializationException serEx)
      {
        Log.LogError(
          string.Format(CultureInfo.CurrentCulture, "A serialization error occurred while loading {0}", FileName),
          serEx,
          MethodBase.GetCurrentMethod().DeclaringType);

        // Errors are logged and rethrown unchanged, so callers still see the original exception
        // type.
        throw;
      }
      catch (Exception ex)
      {
        Log.LogError(
          string.Format(CultureInfo.CurrentCulture, "An error occurred while loading {0}", FileName),
          ex,
          MethodBase.GetCurrentMethod().DeclaringType);

        throw;
      }
    }

    /// <summary>
    /// Saves this instance.
    /// </summary>
    ///   <exception cref="System.Runtime.Serialization.SerializationException"></exception>
    ///   <exception cref="System.Exception"></exception>
    public virtual void Save()
    {
      try
      {
        // The folder is created first because File.Open cannot create missing directories.
        if (!PathExists)
        {
          var path = new DirectoryInfo(DataPath);
          path.Create();
        }

        // If the file already exists, the new data will overwrite the data in the existing file.
        using (var fileStream = File.Open(FileName, FileMode.Create, FileAccess.ReadWrite))
        {
          var binForm = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

          // FileMode.Create truncates an existing file. The file's own write time is recorded
          // afterwards, so the next Load does not reread what was just written.
          binForm.Serialize(fileStream, Data);
        }

        // Capture the timestamp since we should already have the latest data.
        LoadTimestamp = GetLastModifiedDate();
      }
      catch (SerializationException serEx)
      {
        Log.LogError(
          String.Format(CultureInfo.CurrentCulture, "A serialization error occurred while saving {0}", FileName),
          serEx,
          MethodBase.GetCurrentMethod().DeclaringType);

        throw;
      }
      catch (Exception ex)
      {
        Log.LogError(
          String.Format(CultureInfo.CurrentCulture, "An error occurred while saving {0}", FileName),
          ex,
          MethodBase.GetCurrentMethod().DeclaringType);

        throw;
      }
    }

    /// <summary>
    /// Deletes this instance.
    /// </summary>
    public virtual void Delete()
    {
      try
      {
        // A missing file is a no-op, and the directory is left in place.
        if (FileExists)
        {
          var fileInfo = new FileInfo(FileName);
          fileInfo.Delete();
        }
      }
      catch (Exception ex)
      {
        Log.LogError(
          string.Format(CultureInfo.CurrentCulture, "An error occurred while deleting {0}", FileName),
          ex,
          MethodBase.GetCurrentMethod().DeclaringType);

        throw;
      }
    }

    /// <summary>
    /// Gets the UTC creation date of the file, or the minimum date if the file doesn't exist.
    /// </summary>
    public DateTime GetCreationDate()
    {
      try
      {
        if (FileExists)
        {
          var fileInfo = new FileInfo(FileName);

          return fileInfo.CreationTimeUtc;
        }

        // MinValue for a missing file compares below any real file time.
        return DateTime.MinValue;
      }
      catch (Exception ex)
      {
        Log.LogError(
          string.Format(CultureInfo.CurrentCulture, "An error occurred while getting the creation date of {0}", FileName),
          ex,
          MethodBase.GetCurrentMethod().DeclaringType);

        throw;
      }
    }

    /// <summary>
    /// Gets the UTC last modified date of the file, or the minimum date if the file doesn't exist.
    /// </summary>
    public DateTime GetLastModifiedDate()
    {
      try
      {
        if (FileExists)
        {
          var fileInfo = new FileInfo(FileName);

          return fileInfo.LastWriteTimeUtc;
        }

        return DateTime.MinValue;
      }
      catch (Exception ex)
      {
        Log.LogError(
          string.Format(CultureInfo.CurrentCulture, "An error occurred while getting the last modified date of {0}", FileName),
          ex,
          MethodBase.GetCurrentMethod().DeclaringType);

        throw;
      }
    }
  }
}
