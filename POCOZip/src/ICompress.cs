namespace NorsaVex.Interface {
    /// <summary>
    /// Compression library interface that POCOZip implements
    /// </summary>
    public interface ICompress {
        int AddFolder( string dir, bool excludeRoot );
        int Compress( string compressedFile );
    }

    /// <summary>
    /// Compression level: Fast, Normal or Best
    /// </summary>
    public enum CompressionLevel {
        Fast,
        Normal,
        Best
    }
}
