using System;
using System.IO;
using System.Runtime.CompilerServices;
using EncoreLite.Infrastructure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EncoreLite.DAL.Tests
{
    /// <summary>
    /// Points the library at one temporary data folder before any test runs (the singletons and paths are static).
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// Runs before any test, so no static path or singleton sees the real data folder. Each run
        /// gets a new folder.
        /// </summary>
        [ModuleInitializer]
        internal static void UseTemporaryDataFolder()
        {
            Utilities.DataFolderPath = Path.Combine(Path.GetTempPath(), "EncoreLiteTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(Utilities.DataFolderPath);
        }
    }
}
