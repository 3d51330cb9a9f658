using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Encore.DataContainers.Prescription;

namespace Encore.BL.DeviceDefinition.Parser
{
    /// <summary>
    /// Reads the device definitions in the device definition folder: one XML file per device,
    /// named after its device code.
    /// </summary>
    public static class DeviceDefinitionUtilities
    {
        private const string DEFINITION_EXTENSION = ".bin";

        private const string SCHEMA_FILE_NAME = "TherapyDeviceXsd.bin";

        /// <summary>
        /// Gets the category of the device.
        /// </summary>
        public static DeviceCategory GetDeviceCategory(string deviceCode)
        {
            return (DeviceCategory)Enum.Parse(typeof(DeviceCategory), (string)LoadDefinition(deviceCode).Attribute("Category"), true);
        }

        /// <summary>
        /// Gets the transport types the device supports.
        /// </summary>
        public static string[] GetSupportedTransportTypes(string deviceCode)
        {
            return LoadDefinition(deviceCode).Elements("TransportType").Select(e => e.Value).ToArray();
        }

        /// <summary>
        /// Gets the modes of the device's mode set with the given key.
        /// </summary>
        public static string[] GetUnitModes(string deviceCode, string key)
        {
            return LoadDefinition(deviceCode).Elements("ModeSet")
                .Where(e => (string)e.Attribute("Key") == key)
                .Elements("Mode").Select(e => e.Value).ToArray();
        }

        /// <summary>
        /// Gets the countries where the device is or is not supported.
        /// </summary>
        public static IEnumerable<CountryParameter> GetCountryInformation(string deviceCode)
        {
            return LoadDefinition(deviceCode).Elements("Country")
                .Select(e => new CountryParameter { CountryCode = (string)e.Attribute("Code"), Supported = (bool)e.Attribute("Supported") })
                .ToList();
        }

        /// <summary>
        /// Gets the description of every device in the culture's language, else in English, by device code.
        /// </summary>
        public static IDictionary<string, string> GetTranslations(CultureInfo culture)
        {
            var translations = new Dictionary<string, string>();
            string definitionPath = EncoreLite.Infrastructure.Utilities.DeviceDefinitionPath;
            if (!Directory.Exists(definitionPath))
            {
                return translations;
            }

            foreach (string fileName in Directory.GetFiles(definitionPath, "*" + DEFINITION_EXTENSION))
            {
                if (string.Compare(Path.GetFileName(fileName), SCHEMA_FILE_NAME, true) != 0)
                {
                    var descriptions = XElement.Load(fileName).Elements("Description").ToList();
                    var description = descriptions.FirstOrDefault(e => (string)e.Attribute("Language") == culture.TwoLetterISOLanguageName)
                        ?? descriptions.FirstOrDefault(e => (string)e.Attribute("Language") == "en");
                    translations.Add(Path.GetFileNameWithoutExtension(fileName), description == null ? null : description.Value);
                }
            }

            return translations;
        }

        private static XElement LoadDefinition(string deviceCode)
        {
            return XElement.Load(Path.Combine(EncoreLite.Infrastructure.Utilities.DeviceDefinitionPath, deviceCode + DEFINITION_EXTENSION));
        }
    }
}
