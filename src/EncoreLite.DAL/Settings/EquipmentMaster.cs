using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using EncoreLite.DataContainers;
using Encore.Encryption;
using Encore.Logger;
using Encore.Exception;
using Encore.Utilities;
using EncoreLite.Infrastructure;

using EncoreLite.DataContainers.ListManagement;




namespace EncoreLite.DAL
{
    /// <summary>
    /// This static class looks like UpdateMasterEquipmentLists in the server archive.
    /// Depending upon the current UI culture info, it finds the right translation for equipment in the master list, and if it
    /// finds a new translated item, it adds the item to the server equipment list.
    /// </summary>
    public static class EquipmentMaster
    {
        /// <summary>
        /// These three lists are rebuilt by GetEquipmentMasterList on every UpdateEquipmentLists
        /// call. The Update*List methods read them, so they must run after it or they see null.
        /// </summary>
        private static IDictionary<Guid, string> _accessoryMasterList;
        private static IDictionary<Guid, string> _humidifierMasterList;
        private static IDictionary<Guid, string> _maskMasterList;

        /// <summary>
        /// The IV and key must match the ones the master list and its schema were encrypted with.
        /// Any other value gives bytes that do not decode or validate.
        /// </summary>
        private static readonly byte[] s_IV = { 0, 0, 0, 0, 0, 0, 0, 0 };
        private static readonly byte[] s_key = { 0, 0, 0, 0, 0, 0, 0, 0 };


        /// <summary>
        /// This method has to be replicated throughout all the products -- essentially, here we build the list of 
        /// equipment from the master list shipped with the product. The XElement which is the master list is read
        /// from a configuration files, provided by BL or ERD team (currently BL team). 
        /// Note:
        ///     If one language already has the translated result of a certain equipment, and that equipment
        ///     is updated without translation into another language, then output to another language will yield the 'en'
        ///     result, because it checks the language declared in the master list XML, and that value defaults to 'en' if 
        ///     there is no translation offered for that language. So, if a user's current culture is fr-CA, then the result
        ///     of the equipment will be, in English, despite the fact that another user's current language is set to Spanish 
        ///     and has a translation for that equipment already.
        /// </summary>
        public static void UpdateEquipmentLists()
        {
            // Get the master list
            GetEquipmentMasterList();

            // Update accessories
            UpdateAccessoryList();

            // Update humidifiers
            UpdateHumidifierList();

            // Update masks
            UpdateMaskList();
        }

        private static void UpdateAccessoryList()
        {
            // First get the local Accessories list
            AccessoryList accessoryList = AccessoryList.Factory();

            // The list is saved only when a description changed or an item was added, so an
            // unchanged list is not rewritten.
            bool somethingChanged = false;
            // New master items are appended after the existing ones, numbered from the current
            // count. For example, with 5 local accessories, two new items get SortOrder 5 and 6.
            int sort = accessoryList.Items.Count;
            foreach (var masterItem in _accessoryMasterList)
            {
                if (accessoryList.Items.ContainsKey(masterItem.Key))
                {
                    accessoryList.GetAccessory(masterItem.Key);
                    // Existing items keep their SortOrder. Only the description is refreshed to
                    // the current language's text.
                    if (accessoryList.Items[masterItem.Key].Description != masterItem.Value)
                    {
                        accessoryList.Items[masterItem.Key].Description = masterItem.Value;
                        somethingChanged = true;
                    }
                }
                else
                {
                    AccessoryData accessory = new AccessoryData();
                    accessory.EquipmentGuid = masterItem.Key;
                    accessory.Description = masterItem.Value; // It's not Description, it's just Value
                    accessory.SortOrder = sort++;
                    accessoryList.Items.Add(accessory.EquipmentGuid, accessory);
                    somethingChanged = true;
                } 
            }
            if (somethingChanged)
            {
                accessoryList.Save();
            }
        }

        private static void UpdateHumidifierList()
        {
            // First get the local humidifier list
            HumidifierList humidifierList = HumidifierList.Factory();
            bool somethingChanged = false;
            // This uses the same append numbering as accessories: with 3 humidifiers, the next new
            // one gets SortOrder 3.
            int sort = humidifierList.Count;
            foreach (var masterItem in _humidifierMasterList)
            {
                if (humidifierList.Data.ContainsKey(masterItem.Key))
                {
                    humidifierList.GetHumidifier(masterItem.Key);
                    if (humidifierList.Data[masterItem.Key].Description != masterItem.Value)
                    {
                        humidifierList.Data[masterItem.Key].Description = masterItem.Value;
                        somethingChanged = true;
                    }
                }
                else
                {
                    HumidifierData humidifier = new HumidifierData();
                    humidifier.EquipmentGuid = masterItem.Key;
                    humidifier.Description = masterItem.Value; // It's not Description, it's just Value
                    humidifier.SortOrder = sort++;
                    humidifierList.Data.Add(humidifier.EquipmentGuid, humidifier);
                    somethingChanged = true;
                }
            }
            if (somethingChanged)
            {
                humidifierList.Save();
            }
        }

        private static void UpdateMaskList()
        {
            // First get the local mask list
            MaskList maskList = MaskList.Factory();

            bool somethingChanged = false;
            // This uses the same append numbering: with 10 masks, new ones get SortOrder 10, 11
            // and so on.
            int sort = maskList.Count;
            foreach (var masterItem in _maskMasterList)
            {
                if (maskList.Data.ContainsKey(masterItem.Key))
                {
                    maskList.GetMask(masterItem.Key);
                    if (maskList.Data[masterItem.Key].Description != masterItem.Value)
                    {
                        maskList.Data[masterItem.Key].Description = masterItem.Value;
                        somethingChanged = true;
                    }
                }
                else
                {
                    MaskData mask = new MaskData();
                    mask.EquipmentGuid = masterItem.Key;
                    mask.Description = masterItem.Value; // It's not Description, it's just Value
                    mask.SortOrder = sort++;
                    maskList.Data.Add(mask.EquipmentGuid, mask);
                    somethingChanged = true;
                }
            }
            if (somethingChanged)
            {
                maskList.Save();
            }
        }

        private static void GetEquipmentMasterList()
        {
            _accessoryMasterList = new Dictionary<Guid, string>();
            _humidifierMasterList = new Dictionary<Guid, string>();
            _maskMasterList = new Dictionary<Guid, string>();

            // Get language
            CultureInfo currentCulture = CultureInfo.CurrentUICulture;
            // This default also covers the invariant culture, whose Name is empty and fails every
            // check below.
            string language = "en"; // Have to have a default value.
            // Only the simplified Chinese names map to "zh". The traditional ones fall through and
            // keep "en".
            if (currentCulture.Name.StartsWith("zh", StringComparison.InvariantCultureIgnoreCase))
            {
                if (currentCulture.Name == "zh-CN" || currentCulture.Name == "zh-CHS" || currentCulture.Name == "zh-SG")
                {
                    language = currentCulture.Name.Substring(0, 2).ToLower();
                }
                // If currentCulture.Name is "zh-TW" or "zh-CHT" or "zh-HK" or "zh-MO", uses "en" instead of "zh-CHT",
                // regardless of Server Archive.
            }
            else if (currentCulture.Name.EndsWith("no", StringComparison.InvariantCultureIgnoreCase))
            {
                // Handles all the no-XX language causes.
                if (currentCulture.Name.ToLower() == "nn-no" || currentCulture.Name.ToLower() == "nb-no")
                {
                    language = "nb";
                }
                else
                {
                    language = "en";
                }
            }
            else if (currentCulture.Name.Length >= 2)
            {
                // The region is dropped, so "fr-CA" becomes "fr" and "es-MX" becomes "es".
                language = currentCulture.Name.Substring(0, 2).ToLower();
            }

            var doc = LoadEquipmentMasterXML();


            // Each child element is one item. Its attributes are Guid, Type, and one attribute per
            // language code holding that language's description.
            foreach (var equipment in doc.Elements())
            {
                Guid equipmentGuid = Guid.Empty;
                string description = string.Empty;
                string englishDescription = string.Empty;
                string type = string.Empty;

                foreach (var attr in equipment.Attributes())
                {
                    switch (attr.Name.ToString())
                    {
                        case "Guid":
                            // A malformed Guid attribute throws FormatException and aborts the
                            // whole update.
                            equipmentGuid = new Guid(attr.Value);
                            break;
                        case "Type":
                            type = attr.Value;
                            break;
                        default:
                            {
                                // The attribute name is lowercased to match the already-lowercased
                                // language. When language is "en", both this branch and the next
                                // pick up the same attribute.
                                if (language == attr.Name.ToString().ToLower())
                                    description = attr.Value;
                                if ("en" == attr.Name.ToString().ToLower())
                                    englishDescription = attr.Value;
                            }
                            break;
                    }
                }
                // if there's nothing for the current language, just use the English value
                if (description.Length == 0)
                    description = englishDescription;

                // An item whose Type is not Mask, Humidifier or Accessory is skipped. A Guid
                // repeated within one type makes Add throw ArgumentException.
                switch (type)
                {
                    case "Mask":
                        _maskMasterList.Add(equipmentGuid, description);
                        break;
                    case "Humidifier":
                        _humidifierMasterList.Add(equipmentGuid, description);
                        break;
                    default:
                        if (type == "Accessory")
                            _accessoryMasterList.Add(equipmentGuid, description);
                        else
                            continue;
                        break;
                }
            }
        }

        // This method reads the contents of the master list file
        private static XElement LoadEquipmentMasterXML()
        {
            string equipmentMaster = EquipmentMasterDataAccess.GetEquipmentMaster();

            Decryptor dec = new Decryptor(EncryptionAlgorithm.TripleDES);
            dec.IV = s_IV;
            
            // FromBase64String throws FormatException on text that is not Base64. An empty file
            // yields an empty array and is reported as a missing list.
            byte[] encryptedEquipmentMaster = Convert.FromBase64String(equipmentMaster);
            if (encryptedEquipmentMaster.Length == 0)
            {
                throw new EncoreNetException("Unable to locate equipment master list XML", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            }
            byte[] equipmentMasterContent = dec.Decrypt(encryptedEquipmentMaster, s_key);


            string equipmentMasterString = Encoding.UTF8.GetString(equipmentMasterContent);
            if (equipmentMasterString.Length == 0)
            {
                throw new EncoreNetException("Unable to locate equipment master list XML", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            }

            // read XSD
            string equipmentMasterSchema = EquipmentMasterDataAccess.GetSchema();

            byte[] encryptedSchema = Convert.FromBase64String(equipmentMasterSchema);
            // The schema is encrypted with the same algorithm, IV and key as the list, so one
            // Decryptor serves both.
            byte[] schemaContent = dec.Decrypt(encryptedSchema, s_key);
            string schema = Encoding.UTF8.GetString(schemaContent);

            // Validate the master list XML against the schema.
            if (schema.Length == 0)
            {
                throw new EncoreNetException("Unable to locate equipment master list XSD", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            }

            // Validation runs before parsing, so GetEquipmentMasterList only walks XML that passed
            // the schema. On failure, the first of the reported errors is quoted.
            ValidationResults results = XmlSchemaValidator.ValidateXml(equipmentMasterString, schema);
            if (!results.IsValid)
            {
                throw new EncoreNetException("Schema validation failed for equipment master list XML with " +
                    results.Count + " errors. The first error is: " + results.ElementAt(0).Message,
                    System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
            }

            // The root element is returned; its child elements are the equipment items.
            return XElement.Parse(equipmentMasterString);
        }
    }
}
