/*
 * Tests the static master-list loaders. EquipmentMaster.UpdateEquipmentLists fills the mask,
 * humidifier and accessory singleton lists, with descriptions taken from the current UI culture.
 * PatientMessageMaster.UpdatePatientMessageData fills the patient message list. The lists, the UI
 * culture and Utilities.EquipmentMasterListPath are process-wide, so a test that changes culture
 * or path puts it back in a finally block. The schema test builds its own encrypted master file
 * with Encrypt, so the loader's validation runs on content the test controls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Encore.Exception;
using Encore.PatientDeviceMessage.Contract;
using EncoreLite.Infrastructure;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class MasterFileTests
    {
        /// <summary>
        /// These ids must exist in the shipped equipment master list, because the tests look items
        /// up by them.
        /// </summary>
        private static readonly Guid NasalMask = new Guid("3f6c1a52-8d0e-4b7a-9c41-2e5d7f10a001");
        private static readonly Guid Humidifier = new Guid("3f6c1a52-8d0e-4b7a-9c41-2e5d7f10a003");
        private static readonly Guid Filter = new Guid("3f6c1a52-8d0e-4b7a-9c41-2e5d7f10a004");
        private static readonly Guid HeatedTube = new Guid("3f6c1a52-8d0e-4b7a-9c41-2e5d7f10a005");

        [Fact]
        public void UpdateEquipmentListsTranslatesTheShippedMasterListInPlace()
        {
            // Kept so the finally block can restore it, since every test in the process shares the
            // UI culture.
            var culture = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
                // The load reads CurrentUICulture, so the culture has to be set before the call.
                EquipmentMaster.UpdateEquipmentLists();
                Assert.Equal("Masque nasal", MaskList.Factory().GetMask(NasalMask).Description);
                Assert.Equal("Humidificateur chauffant", HumidifierList.Factory().GetHumidifier(Humidifier).Description);
                Assert.Equal("Filtre jetable", AccessoryList.Factory().GetAccessory(Filter).Description);
                // This entry keeps its English text under fr-FR, so an item with no French
                // description falls back to English instead of being dropped.
                Assert.Equal("Heated tube", AccessoryList.Factory().GetAccessory(HeatedTube).Description);
                // Counts from the first load let the second load show it replaces descriptions in
                // place. If the first load gave N masks, a load that appended would give 2N and
                // fail below.
                int masks = MaskList.Factory().Count, humidifiers = HumidifierList.Factory().Count, accessories = AccessoryList.Factory().Items.Count;

                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                EquipmentMaster.UpdateEquipmentLists();
                Assert.Equal("Nasal mask", MaskList.Factory().GetMask(NasalMask).Description);
                Assert.Equal("Heated humidifier", HumidifierList.Factory().GetHumidifier(Humidifier).Description);
                Assert.Equal("Disposable filter", AccessoryList.Factory().GetAccessory(Filter).Description);
                Assert.Equal(masks, MaskList.Factory().Count);
                Assert.Equal(humidifiers, HumidifierList.Factory().Count);
                Assert.Equal(accessories, AccessoryList.Factory().Items.Count);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void UpdateEquipmentListsRejectsAMasterListThatFailsItsSchema()
        {
            var culture = CultureInfo.CurrentUICulture;
            // Saved so the finally block can point later loads back at the shipped files.
            string shippedPath = Utilities.EquipmentMasterListPath;
            string folder = Path.Combine(Utilities.DataFolderPath, "InvalidMaster");
            Directory.CreateDirectory(folder);
            // Only the data file is replaced, and the shipped schema is copied unchanged.
            // File.Copy does not overwrite, so this fixed folder name works once per data folder.
            File.Copy(Path.Combine(shippedPath, "EquipmentMasterXsd.bin"), Path.Combine(folder, "EquipmentMasterXsd.bin"));
            // The XML is well formed but uses the type "Sofa", so the failure comes from schema
            // validation and not from parsing.
            File.WriteAllText(Path.Combine(folder, "EquipmentMaster.bin"),
                Encrypt("<EquipmentMaster><Equipment Guid=\"" + Guid.NewGuid() + "\" Type=\"Sofa\" en=\"Sofa\" /></EquipmentMaster>"));
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                // The redirect must come before the load and be undone in finally, or other loads
                // in the process would read this file.
                Utilities.EquipmentMasterListPath = folder;
                var exception = Assert.Throws<EncoreNetException>(() => EquipmentMaster.UpdateEquipmentLists());
                Assert.Contains("Schema validation failed", exception.Message);
            }
            finally
            {
                Utilities.EquipmentMasterListPath = shippedPath;
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void UpdatePatientMessageDataListsEachShippedMessage()
        {
            PatientMessageMaster.UpdatePatientMessageData();

            var list = PatientMessageList.Factory();
            var first = list.GetMessageData(1);
            Assert.Equal("Please clean your mask every day.", first.message.MessageText);
            Assert.False(first.message.PreemptiveMessage);
            Assert.Equal(1, first.message.MessageID);
            Assert.Equal(MessageType.Canned, first.message.MessageType);
            Assert.Equal(MessageState.New, first.message.MessageState);
            // Sequence equality, so country data must come back in file order, USA before FRA.
            Assert.Equal(new[] { "USA", "FRA" }, first.CountryData.Select(c => c.CountryCode));
            var second = list.GetMessageData(2);
            Assert.True(second.message.PreemptiveMessage);
            Assert.False(second.CountryData.Single(c => c.CountryCode == "JPN").Supported);

            // An unknown id gives a result whose two members are both null instead of throwing, so
            // callers check message before using it.
            var unknown = list.GetMessageData(999);
            Assert.Null(unknown.message);
            Assert.Null(unknown.CountryData);
        }

        /// <summary>
        /// Encrypts a master list the way the shipped files are: TripleDES, a key and IV of zeros, Base64.
        /// </summary>
        private static string Encrypt(string xml)
        {
            using (var tripleDes = TripleDES.Create())
            using (var encryptor = tripleDes.CreateEncryptor(new byte[24], new byte[8]))
            {
                // The XML here is plain ASCII, so its UTF-8 bytes match any ASCII-compatible
                // decoding.
                byte[] plain = Encoding.UTF8.GetBytes(xml);
                // TransformFinalBlock pads and encrypts the whole input in one call, and Base64
                // lets File.WriteAllText store the result as text.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
