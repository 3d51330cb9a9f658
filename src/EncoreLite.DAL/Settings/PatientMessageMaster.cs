/*
 * Reads an encrypted master list of canned patient messages and merges it into the stored patient
 * message list. The master file under PatientMessaegesDefinitionPath is read as Base64 text,
 * DES-decrypted with s_IV and s_key, parsed as XML and turned into static dictionaries of messages
 * and per-message country support. UpdatePatientMessageList then adds any message ids missing from
 * PatientMessageList and saves at most once. Calling it before GetPatientMasterList fails because
 * the static dictionaries are still null, so UpdatePatientMessageData runs the two in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Encore.Encryption;
using Encore.Exception;
using Encore.PatientDeviceMessage.Contract;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    public class PatientMessageMaster
    {

        #region Private Constants

        /// <summary>
        /// PatientMessages.bin file name.
        /// </summary>
        private const string FILE_NAME = @"PatientMessages.bin";

        /// <summary>
        /// The initialization vector that is passed to the Encryptor/Decryptor
        /// </summary>
        private static readonly byte[] s_IV = new byte[]
        {
        0x35,0x65,0x64,0x65,0x42,0x41,0x6b,0x65
        };

        /// <summary>
        /// The key that is passed to the Encryptor/Decryptor
        /// </summary>
        private static readonly byte[] s_key = new byte[]
        {
        0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
        };
        #endregion

        #region public static Methods
        /// <summary>
        /// GetPatientMasterList fills these and UpdatePatientMessageList reads them; because they
        /// are static, every caller shares them and each parse replaces them.
        /// </summary>
        private static IDictionary<int, Message> _cannedMessagesList;
        private static IDictionary<int, List<MessageCountryData>> _supportedCountriesList;
        private static IDictionary<string, string> _supportedModelList;

        public static void UpdatePatientMessageData()
        {
            // Parsing must come first, because UpdatePatientMessageList reads the dictionaries
            // that this call creates.
            GetPatientMasterList();
            UpdatePatientMessageList();

        }

        public static void UpdatePatientMessageList()
        {
            PatientMessageList messageData = PatientMessageList.Factory();
            // Records whether anything was added, so the list is saved once at most, and not at
            // all when it already holds every id.
            bool b_updated = false;
            foreach (KeyValuePair<int, Message> message in _cannedMessagesList)
            {
                // Stored entries are never overwritten, even if their text or country data changed
                // in the master; only new ids are added. Example: master ids 1, 2 and 3 with
                // stored ids 1 and 2 add only id 3 and trigger one Save.
                if (!messageData.Items.ContainsKey(message.Key))
                {
                    PatientMessageData patmsg = new PatientMessageData();
                    patmsg.message = _cannedMessagesList[message.Key];
                    // A message with no country element gets an empty list rather than null.
                    patmsg.CountryData = _supportedCountriesList.TryGetValue(message.Key, out List<MessageCountryData> countryList) ? countryList : new List<MessageCountryData>();
                    messageData.Items.Add(message.Key, patmsg);
                    b_updated = true;
                }
            }
            
            if (b_updated)
            {
                messageData.Save();
            }
        }

        public static void GetPatientMasterList()
        {
            // New dictionaries are created on every call, so a second parse replaces the earlier
            // results instead of merging with them.
            _cannedMessagesList = new Dictionary<int, Message>();
            _supportedCountriesList = new Dictionary<int, List<MessageCountryData>>();
            _supportedModelList = new Dictionary<string, string>();
            XElement xDocument = LoadPatientMessageMasterXML();

            // Only top-level elements named CannedMessages are read; other sections are skipped.
            foreach (XElement xmlRootElement in xDocument.Elements())
            {
                if (xmlRootElement.Name == "CannedMessages")
                {
                    foreach (XElement messageInfo in xmlRootElement.Elements())
                    {
                        // The id stays 0 if the element has no Id attribute; Convert.ToInt32
                        // throws FormatException on non-numeric text.
                        Int32 id = 0;
                        Message msg = new Message();
                        foreach (XAttribute xmlAttribute in messageInfo.Attributes())
                        {
                            // Attributes other than the three names below fall through the switch
                            // and are ignored.
                            switch (xmlAttribute.Name.ToString())
                            {
                                case "Id":
                                    id = Convert.ToInt32(xmlAttribute.Value);
                                    break;
                                case "Value":
                                    msg.MessageText = xmlAttribute.Value;
                                    break;
                                case "Preemptive":
                                    // Convert.ToBoolean accepts "True" or "False" in any case and
                                    // throws FormatException on any other text.
                                    msg.PreemptiveMessage = Convert.ToBoolean(xmlAttribute.Value);
                                    break;
                            }

                        }
                        msg.MessageID = id;
                        msg.MessageType = MessageType.Canned;
                        msg.MessageState = MessageState.New;
                        // Each child element of a message becomes a separate country list keyed by
                        // the message id, so Dictionary.Add throws ArgumentException if a message
                        // has two such children. The grandchildren are the individual country
                        // entries.
                        foreach (XElement messageCountryInfo in messageInfo.Elements())
                        {
                            List<MessageCountryData> countryList = new List<MessageCountryData>();
                            foreach (XElement messageCountry in messageCountryInfo.Elements())
                            {
                                MessageCountryData messageCountry_temp = new MessageCountryData();
                                foreach (XAttribute xmlAttribute in messageCountry.Attributes())
                                {
                                    switch (xmlAttribute.Name.ToString())
                                    {
                                        case "Code":
                                            messageCountry_temp.CountryCode = xmlAttribute.Value;
                                            break;
                                        case "Supported":
                                            messageCountry_temp.Supported = Convert.ToBoolean(xmlAttribute.Value);
                                            break;
                                    }
                                }
                                countryList.Add(messageCountry_temp);
                            }
                            _supportedCountriesList.Add(id, countryList);
                        }
                        // A repeated Id makes Add throw ArgumentException, which stops the parse
                        // and leaves the static dictionaries partly filled.
                        _cannedMessagesList.Add(id, msg);
                    }
                }
            }

        }

        /// <summary>
        /// Loads the Patient message master XML and converts it into a Patient message master list
        /// </summary>
        /// <returns>List of Patient message master XDocument </returns>
        private static XElement LoadPatientMessageMasterXML()
        {
            string patientMessageMaster = GetPatientMessageMaster();
            var decryptor = new Decryptor(EncryptionAlgorithm.DES) { IV = s_IV };
            // FromBase64String throws FormatException on text that is not Base64; an empty file
            // decodes to zero bytes and is caught by the check below.
            var encryptedBuffer = Convert.FromBase64String(patientMessageMaster);
            if (encryptedBuffer.Length == 0)
            {
                throw new EncoreNetException("Unable to locate PatientMessage master list XML",
                                                       MethodBase.GetCurrentMethod().DeclaringType);
            }
            // DES decryption uses the fixed s_key together with the IV given to the Decryptor
            // above.
            var decryptedBuffer = decryptor.Decrypt(encryptedBuffer, s_key);

            var decryptedXmlDescription = Encoding.UTF8.GetString(decryptedBuffer);
            // Rejects empty decrypted text with a clear exception before it reaches
            // XElement.Parse, which would also throw on it.
            if (decryptedXmlDescription.Length == 0)
            {
                throw new EncoreNetException("Unable to locate PatientMessage master list XML",
                                                       MethodBase.GetCurrentMethod().DeclaringType);
            }

            // The direct children of the returned root are the sections that GetPatientMasterList
            // walks.
            return XElement.Parse(decryptedXmlDescription);
        }

        public static string GetPatientMessageMaster()
        {
            string patientMessageMaster = string.Empty;

            try
            {
                var filepath = Path.Combine(Utilities.PatientMessaegesDefinitionPath, FILE_NAME);
                patientMessageMaster = File.ReadAllText(filepath);
            }
            catch (System.Exception exception)
            {
                // Any failure while reading, such as a missing folder or file, is rethrown as
                // DataAccessException with the original exception as its inner exception.
                throw new DataAccessException("Error getting PatientMessage master list.", exception);
            }

            return patientMessageMaster;
        }
        #endregion
    }
}
