using System.Collections.Generic;
using Encore.Exception;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL
{
    /// <summary>
    /// Manages the PatientMessages.bin file
    /// </summary>
    public class PatientMessageList : DALBase<Dictionary<int, PatientMessageData>>, IEnumerable<PatientMessageData>
    {
        #region Private Constants

        /// <summary>
        /// PatientMessages.bin file name.
        /// </summary>
        private const string FILE_NAME = @"PatientMessages.bin";

        /// <summary>
        /// This single shared instance is created and loaded on the first Factory call. Later calls
        /// reuse it without reloading PatientMessages.bin.
        /// </summary>
        private static PatientMessageList _patientMessageListObject;

        #endregion

        #region ctors and destructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        private PatientMessageList() : base(Utilities.DataFolderPath, FILE_NAME)
        {
        }

        /// <summary>
        /// Returns the singleton object PatientMessageList
        /// </summary>
        /// <returns>PatientMessageList object</returns>
        public static PatientMessageList Factory()
        {
            if (_patientMessageListObject == null)
            {
                _patientMessageListObject = new PatientMessageList();
                _patientMessageListObject.Load();
            }

            return _patientMessageListObject;
        }

        #endregion

        #region public Properties
        public IDictionary<int, PatientMessageData> Items
        {
            get
            {
                // This returns the loaded dictionary itself, not a copy, so edits made through
                // Items change the data this object holds.
                return Data;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Gets the specified message using the msgID.
        /// </summary>
        /// <param name="msgId">Message Id.</param>
        /// <returns>Encore Patient Message</returns>
        public PatientMessageData GetMessageData(int msgId)
        {
            // Return the Patient message if found.
            if (Data.ContainsKey(msgId))
            {
                // A message id that is missing gets a new empty PatientMessageData. It is not
                // added to the dictionary, so a caller cannot tell a missing id from an empty
                // message.
                return Data[msgId];
            }

            // Return a new Patient message data container if not found.
            return new PatientMessageData();
        }

        /// <summary>
        /// Only the message values are enumerated, not their ids, in the dictionary's unspecified
        /// order. Both enumerators walk the same values.
        /// </summary>
        public IEnumerator<PatientMessageData> GetEnumerator()
        {
            return Data.Values.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Data.Values.GetEnumerator();
        }

        #endregion
    }
}
