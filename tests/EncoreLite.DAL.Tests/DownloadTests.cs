/*
 * Tests how DownloadInteraction loads and saves device downloads, and how Patient lists them. The
 * helpers write interaction folders in the stored formats. One is an ImEncoreVersioned wrapper
 * whose SerializedData holds the GZip-compressed BinaryFormatter bytes of a PTD or channel list.
 * Another is a bare ChannelListData that maps channel file GUIDs to channel-set numbers. The third
 * is a card file holding the compressed PTD directly. The tests check the status Load ends in:
 * PhaseData for a split folder, Complete for a card file and NoData for an empty folder. Data of
 * another type, wrapped or bare, should raise SerializationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Encore.DataContainers;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;
using Xunit;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.Serialization;

namespace EncoreLite.DAL.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Fixed UTC start and end of the therapy range. They are compared with the summary taken
        /// from the PTD and used to build the date windows passed to GetDownloads.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 11, 1, 12, 0, 0, DateTimeKind.Utc);
        private static readonly DateTime End = new DateTime(2026, 11, 20, 12, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void LoadReadsTheSerializedPTDAndItsChannels()
        {
            // PatientTests.AddPatient supplies the patient that the interaction folder is created
            // under.
            Guid patientGuid = PatientTests.AddPatient("Down", "Load"), interactionGuid = Guid.NewGuid();
            WritePTDFolder(patientGuid, interactionGuid);

            var download = new DownloadInteraction(patientGuid, interactionGuid);
            download.Load();

            Assert.Equal(DeviceDataUploadStatus.PhaseData, download.UploadStatus);
            AssertSummaryOfPTD(download);
            // The oximetry channel file makes HasOximetryData true, and no flow channel is loaded.
            // Only set 0 appears because the list's other entry, set 1, names a file that does not
            // exist.
            Assert.True(download.Data.HasOximetryData);
            Assert.False(download.Data.HasWaveFormData);
            Assert.Equal(new uint[] { 0 }, download.PTD.ChannelSets.Keys);
        }

        [Fact]
        public void SaveListsTheDownloadOnThePatient()
        {
            Guid patientGuid = PatientTests.AddPatient("Down", "Load"), interactionGuid = Guid.NewGuid();
            WritePTDFolder(patientGuid, interactionGuid);
            var download = new DownloadInteraction(patientGuid, interactionGuid);
            download.Load();

            download.Save();

            var patient = new Patient(patientGuid);
            patient.Load();
            // A window from a day before End to five days after it matches, even though it
            // excludes Start. A window starting a day after End does not match. So the match
            // depends on the therapy end date, not only on the start.
            Assert.Single(patient.GetDownloads(End.AddDays(-1), End.AddDays(5)));
            Assert.Empty(patient.GetDownloads(End.AddDays(1), End.AddDays(5)));
            // GetInteractionManager is expected to return a DownloadInteraction that carries the
            // saved summary and the PTD.
            var manager = Assert.IsType<DownloadInteraction>(patient.GetInteractionManager(interactionGuid));
            Assert.Equal("SN1234", manager.Data.SerialNumber);
            Assert.NotNull(manager.PTD);
        }

        /// <summary>
        /// The two file names cover a card file in the interaction folder itself and one inside a
        /// FlashCard subfolder.
        /// </summary>
        [Theory]
        [InlineData("SmatCard.bin")]
        [InlineData("FlashCard/card.bin")]
        public void LoadReadsACardImageOrFlashCardThroughTheCardReader(string cardFile)
        {
            Guid patientGuid = PatientTests.AddPatient("Down", "Load"), interactionGuid = Guid.NewGuid();
            string fileName = Path.Combine(InteractionFolder(patientGuid, interactionGuid), cardFile);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            // The card file holds the GZip-compressed PTD with no ImEncoreVersioned wrapper, and
            // its channel set 0 holds a flow channel.
            File.WriteAllBytes(fileName, GZip(Serialize(NewPTD())));

            var download = new DownloadInteraction(patientGuid, interactionGuid);
            download.Load();

            // The flow channel read from the card is expected to count as waveform data.
            Assert.Equal(DeviceDataUploadStatus.Complete, download.UploadStatus);
            AssertSummaryOfPTD(download);
            Assert.True(download.Data.HasWaveFormData);
        }

        [Fact]
        public void LoadOfAFolderWithoutDataEndsWithNoData()
        {
            Guid patientGuid = PatientTests.AddPatient("Down", "Load"), interactionGuid = Guid.NewGuid();
            // Only creates the folder and leaves it empty.
            InteractionFolder(patientGuid, interactionGuid);

            var download = new DownloadInteraction(patientGuid, interactionGuid);
            download.Load();

            Assert.Equal(DeviceDataUploadStatus.NoData, download.UploadStatus);
            Assert.Null(download.PTD);
        }

        [Fact]
        public void LoadRefusesStoredDataOfAnotherType()
        {
            Guid patientGuid = PatientTests.AddPatient("Down", "Load"), innerGuid = Guid.NewGuid(), outerGuid = Guid.NewGuid();
            // The first folder wraps a Version object in ImEncoreVersioned, and the second stores
            // a bare serialized Version. Both are expected to fail rather than be read as a PTD.
            WriteVersioned(Path.Combine(InteractionFolder(patientGuid, innerGuid), "Download.PTD.bin"), new Version(1, 2));
            File.WriteAllBytes(Path.Combine(InteractionFolder(patientGuid, outerGuid), "Download.PTD.bin"), Serialize(new Version(1, 2)));

            Assert.Throws<SerializationException>(() => new DownloadInteraction(patientGuid, innerGuid).Load());
            Assert.Throws<SerializationException>(() => new DownloadInteraction(patientGuid, outerGuid).Load());
        }

        [Fact]
        public void PatientLoadListsADownloadFolderMissingFromItsList()
        {
            Guid patientGuid = PatientTests.AddPatient("Down", "Load"), interactionGuid = Guid.NewGuid();
            WritePTDFolder(patientGuid, interactionGuid);

            // The first Load is expected to add the download folder that is missing from the
            // patient's list and save it, which a fresh Patient then finds.
            new Patient(patientGuid).Load();

            var patient = new Patient(patientGuid);
            patient.Load();
            Assert.Single(patient.GetDownloads(Start, End));
        }

        [Fact]
        public void PatientLoadRepairsBadDownloadDatesAndDropsUnreadableDownloads()
        {
            Guid patientGuid = PatientTests.AddPatient("Down", "Load"), goodGuid = Guid.NewGuid(), badGuid = Guid.NewGuid();
            var patient = new Patient(patientGuid);
            patient.Load();
            WritePTDFolder(patientGuid, goodGuid);
            // Three arbitrary bytes in SmartCard.bin cannot be read as a download.
            File.WriteAllBytes(Path.Combine(InteractionFolder(patientGuid, badGuid), "SmartCard.bin"), new byte[] { 1, 2, 3 });
            patient.Data.DateRangeFiltered = false;
            // Both summaries are saved with no therapy dates. On reload, the good one should get
            // its start from the PTD, and the unreadable one should be dropped from Interactions.
            patient.SaveInteraction(new DeviceDownloadSummary { InteractionGuid = goodGuid, InteractionType = InteractionTypes.Download });
            patient.SaveInteraction(new DeviceDownloadSummary { InteractionGuid = badGuid, InteractionType = InteractionTypes.Download });

            var reloaded = new Patient(patientGuid);
            reloaded.Load();

            Assert.Equal(Start, Assert.Single(reloaded.GetDownloads(Start, End)).RawTherapyStartDate);
            Assert.False(reloaded.Data.Interactions.ContainsKey(badGuid));
        }

        private static void AssertSummaryOfPTD(DownloadInteraction download)
        {
            Assert.Equal(Start, download.Data.RawTherapyStartDate);
            Assert.Equal(End, download.Data.RawTherapyEndDate);
            Assert.Equal("DS500", download.Data.ModelNumber);
            Assert.Equal("SN1234", download.Data.SerialNumber);
            Assert.Equal("4.1", download.Data.FirmwareVersion);
        }

        /// <summary>
        /// Builds the PTD that every test uses, with a single flow channel in channel set 0.
        /// </summary>
        private static PatientTherapyDeviceData NewPTD()
        {
            var flow = new PeriodicChannel { ChannelInfo = new PeriodicChannelInfo { ChannelType = PeriodicChannelTypes.pctFlow } };
            return new PatientTherapyDeviceData
            {
                StartRange = Start,
                EndRange = End,
                ModelNumber = "DS500",
                SerialNumber = "SN1234",
                DeviceFirmwareVersion = "4.1",
                ChannelSets = new Dictionary<uint, List<Channel>> { { 0, new List<Channel> { flow } } }
            };
        }

        /// <summary>
        /// Writes a download folder as the program saves it: the PTD without channels, the channel list
        /// naming an oximetry channel file and a channel file that is missing.
        /// </summary>
        private static void WritePTDFolder(Guid patientGuid, Guid interactionGuid)
        {
            string folder = InteractionFolder(patientGuid, interactionGuid);
            var ptd = NewPTD();
            // ChannelSets is cleared, so the loaded channels can come only from the channel files
            // that the list names.
            ptd.ChannelSets = null;
            WriteVersioned(Path.Combine(folder, "Download.PTD.bin"), ptd);

            Guid oximetryGuid = Guid.NewGuid();
            var oximetry = new PeriodicChannel { ChannelInfo = new PeriodicChannelInfo { ChannelType = PeriodicChannelTypes.pctOximetry } };
            WriteVersioned(Path.Combine(folder, oximetryGuid + ".bin"), new List<Channel> { oximetry });
            var channelList = new ChannelListData();
            // The oximetry file maps to channel set 0. The second GUID maps to set 1 and has no
            // file behind it.
            channelList.Channels.Add(oximetryGuid, 0);
            channelList.Channels.Add(Guid.NewGuid(), 1);
            // The channel list is stored as bare BinaryFormatter bytes, neither wrapped nor
            // compressed.
            File.WriteAllBytes(Path.Combine(folder, "Download.PTD.Channels.bin"), Serialize(channelList));
        }

        /// <summary>
        /// Returns DataFolderPath/patient GUID/interaction GUID. CreateDirectory does nothing when
        /// the folder already exists, so repeated calls are harmless.
        /// </summary>
        private static string InteractionFolder(Guid patientGuid, Guid interactionGuid)
        {
            string folder = Path.Combine(Utilities.DataFolderPath, patientGuid.ToString(), interactionGuid.ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void WriteVersioned(string fileName, object value)
        {
            // Serializes the value, compresses it, stores the result in SerializedData, and then
            // serializes the wrapper itself uncompressed.
            File.WriteAllBytes(fileName, Serialize(new ImEncoreVersioned { SerializedData = GZip(Serialize(value)) }));
        }

        private static byte[] Serialize(object value)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        private static byte[] GZip(byte[] data)
        {
            using (var stream = new MemoryStream())
            {
                // The GZip stream must be disposed before ToArray so that its final block and
                // footer reach the memory stream. Reading earlier would give truncated data.
                using (var gzip = new GZipStream(stream, CompressionMode.Compress))
                {
                    gzip.Write(data, 0, data.Length);
                }

                return stream.ToArray();
            }
        }
    }
}
