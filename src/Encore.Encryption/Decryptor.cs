using System;
using System.Security.Cryptography;

namespace Encore.Encryption
{
    /// <summary>
    /// Decrypts CBC, PKCS7-padded data (TripleDES's defaults). Both algorithms run through TripleDES:
    /// an 8-byte key K is taken as K|K|K, which is exactly DES with K.
    /// </summary>
    public class Decryptor
    {
        private readonly EncryptionAlgorithm _algorithm;

        /// <summary>
        /// Initializes a new decryptor for the algorithm.
        /// </summary>
        public Decryptor(EncryptionAlgorithm algorithm)
        {
            _algorithm = algorithm;
        }

        /// <summary>
        /// Gets or sets the initialization vector.
        /// </summary>
        public byte[] IV { get; set; }

        /// <summary>
        /// Decrypts the data with the key.
        /// </summary>
        public byte[] Decrypt(byte[] data, byte[] key)
        {
            byte[] tripleKey = key;
            if (_algorithm == EncryptionAlgorithm.DES || key.Length == 8)
            {
                tripleKey = new byte[24];
                for (int i = 0; i < tripleKey.Length; i++)
                {
                    tripleKey[i] = key[i % 8];
                }
            }

            // CreateDecryptor takes the key as given; the Key property would refuse K|K|K as weak.
            using (var tripleDes = TripleDES.Create())
            using (var decryptor = tripleDes.CreateDecryptor(tripleKey, IV))
            {
                return decryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
