using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using NorsaVex.Interface;

namespace POCOZip {
    /// <summary>
    /// Carries the return code of a failed native call. Only the constructor and Dispose throw it;
    /// every other method hands the code back to the caller instead.
    /// </summary>
    internal class POCOZipException : Exception {

        #region Public Methods

        public POCOZipException( int errorCode, string message ) {
            this.errorCode = errorCode;
            this.message = message;
        }

        #endregion

        #region Protected Variables

        protected int errorCode;
        protected string message;

        #endregion
    }

    /// <summary>
    /// Defines the error codes available for POCOZip
    /// </summary>
    public enum POCOZipErrorCode {
        /// <summary>
        /// Zero is the only value treated as success. These values are compared with native return
        /// codes, so they must match the numbers the library returns.
        /// </summary>
        NOERR = 0,

        ///////////////////////////////////////////////////
        /// Invalid Argument Errors
        ///////////////////////////////////////////////////
        ERR_INVALID_PARAM = 101,    /* Invalid Function Parameter */
        ERR_NULL_PTR = 102,         /* Pointer is NULL */

        ERR_INVALID_HANDLE = 103,   /* Invalid handle */

        ///////////////////////////////////////////////////
        /// File or Directory Error Codes
        ///////////////////////////////////////////////////
        ERR_INVALID_PATH = 201,     /* Invalid path passed */
        ERR_FILE_MISSING = 202,     /* File missing */
        ERR_DIR_MISSING = 203,      /* Directory missing */
        ERR_FILE_READ = 204,        /* Error reading from file */
        ERR_FILE_WRITE = 205,       /* Error writing to file */
        ERR_CREATE_DIR = 206,       /* Error creating directory */

        ///////////////////////////////////////////////////
        /// Compression Error Codes
        ///////////////////////////////////////////////////
        ERR_COMPRESS_ZIP = 301,     /* Error compressing ZIP */
        ERR_DECOMPRESS_ZIP = 401,   /* Error decompression ZIP */
    };

    /// <summary>
    /// Provides a managed C# wrapper for POCOZip library
    /// </summary>
    public class POCOZip : ICompress, IDisposable {
        #region Public Methods

        /// <summary>
        /// Creates the native archive at once, so a constructed instance always holds a handle from
        /// a successful CreateArchive.
        /// </summary>
        public POCOZip() {
            int ret = CreateArchive( out handle );
            if( ret != (int)POCOZipErrorCode.NOERR ) {
                throw new POCOZipException( ret, string.Empty );
            }
        }

        /// <summary>
        /// Name of the package
        /// </summary>
        public string Name {
            // Only stored here; no native call receives it.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Add file to ZIP
        /// </summary>
        /// <param name="file">name of the file to be added</param>
        /// <param name="dirInZip">the directory inside the ZIP otherwise the file is added to the root of ZIP</param>
        public int Add( string file, string dirInZip ) {
            // Returns the native code, 0 on success, without throwing.
            return AddFile( handle, file, dirInZip );
        }

        /// <summary>
        /// Add folder to ZIP
        /// </summary>
        /// <param name="dir">path of the folder to be added</param>
        /// <param name="excludeRoot">true - does not include the root folder, only it's children</param>
        public int AddFolder( string dir, bool excludeRoot ) {
            return AddDirectory( handle, dir, excludeRoot );
        }

        /// <summary>
        /// Save ZIP 
        /// </summary>
        /// <param name="compressedFile">path of the ZIP file to be saved</param>
        public int Compress( string compressedFile ) {
            return Save( handle, compressedFile );
        }

        /// <summary>
        /// Set compression level
        /// </summary>
        /// <param name="level">Fast, Normal or Best</param>
        public int SetLevel( CompressionLevel level ) {
            return SetCompressionLevel( handle, level );
        }

        /// <summary>
        /// Extract all items from ZIP
        /// </summary>
        /// <param name="compressedFile">the ZIP file name</param>
        /// <param name="outDir">where should extracted files be saved</param>
        public int Extract( string compressedFile, string outDir ) {
            // Works from the file path alone and does not use the handle, so files added to this
            // instance play no part.
            return ExtractAll( compressedFile, outDir );
        }

        /// <summary>
        /// Extract all items from password secure ZIP file
        /// </summary>
        /// <param name="compressedFile">the ZIP file name</param>
        /// <param name="outDir">where should extracted files be saved</param>
        /// <param name="password">password to the ZIP file</param>
        public int Extract( string compressedFile, string outDir, string password ) {
            return ExtractAllPw( compressedFile, outDir, password );
        }

        /// <summary>
        /// Cleanup the allocated resources
        /// </summary>
        public void Dispose() {
            // There is no finalizer, so the native archive is released only here. The handle is
            // cleared before the error check, so it is zero even when the delete fails and the
            // exception is thrown.
            int ret = DeleteArchive( handle );
            handle = 0;

            if( ret != (int)POCOZipErrorCode.NOERR ) {
                throw new POCOZipException( ret, string.Empty );
            }
        }
        #endregion

        #region Private Methods

        [DllImport( "ZipCompression.dll" )]
        private static extern int CreateArchive( out uint handle );

        [DllImport( "ZipCompression.dll" )]
        private static extern int DeleteArchive( uint handle );

        /// <summary>
        /// Strings are marshalled as UTF-16 (LPWStr), so the native side must take wide-character
        /// strings.
        /// </summary>
        [DllImport( "ZipCompression.dll" )]
        private static extern int AddFile( uint handle,
                                            [MarshalAs( UnmanagedType.LPWStr )]
                                          string file,
                                            [MarshalAs( UnmanagedType.LPWStr )]
                                          string dirInArchive );

        /// <summary>
        /// U1 passes excludeRoot as a single byte rather than the default four-byte Win32 BOOL.
        /// </summary>
        [DllImport( "ZipCompression.dll" )]
        private static extern int AddDirectory( uint handle,
                                    [MarshalAs( UnmanagedType.LPWStr )]
                                    string dir,
                                    [MarshalAs( UnmanagedType.U1 )]
                                    bool excludeRoot );

        [DllImport( "ZipCompression.dll" )]
        private static extern int Save( uint handle,
                        [MarshalAs( UnmanagedType.LPWStr )]
                        string zipFile );

        /// <summary>
        /// The enum is passed as its integer value, so its members must match the native level
        /// numbers.
        /// </summary>
        [DllImport( "ZipCompression.dll" )]
        private static extern int SetCompressionLevel( uint handle,
                                                       CompressionLevel level );
        [DllImport( "ZipCompression.dll" )]
        private static extern int ExtractAll(
                         [MarshalAs( UnmanagedType.LPWStr )]
                         string zipFile,
                         [MarshalAs( UnmanagedType.LPWStr )]
                         string outDir);

        [DllImport( "ZipCompression.dll" )]
        private static extern int ExtractAllPw(
                        [MarshalAs( UnmanagedType.LPWStr )]
                        string zipFile,
                        [MarshalAs( UnmanagedType.LPWStr )]
                        string outDir,
                        [MarshalAs( UnmanagedType.LPWStr )]
                        string password );

        #endregion

        #region Private Variables

        /// <summary>
        /// Zero after Dispose; any later call passes 0 to the native library.
        /// </summary>
        private uint handle;
        private string name;
        #endregion
    }

}
