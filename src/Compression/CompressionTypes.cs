namespace Compression
{
    /// <summary>
    /// The compression formats stored data uses.
    /// </summary>
    public enum CompressionTypes
    {
        NetGZip
    }
}
