namespace Encore.Encryption
{
    /// <summary>
    /// The algorithms the Decryptor supports.
    /// </summary>
    public enum EncryptionAlgorithm
    {
        DES,
        TripleDES
    }
}
