/*
 * Abstract base for image data read from a file: it keeps the source path, a path used for the
 * design hash, a decrypted-file path, size, encryption flag and a print path and bitmap. Disposing
 * with disposing set to true releases only ImageData; ImageData4Print is left to its holder.
 */
using System.Xml.Serialization;
using System.Drawing;
using AlroBex.Utility;
using ServiceApp.Common.Template;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 読み込んだ画像ファイルのData。Settingより、InMemory管理をしようとしていたときのなごり。
    /// </summary>
    public abstract class UnmodifiableImageData : DisposableBase
    {
        private Size _size;
        private bool _encryption;
        [TagAttribute("FilePath")]
        public string FilePath { get; set; }
        /// <summary>
        /// デザインハッシュ用
        /// </summary>
        [TagAttribute("FilePath")]
        public string FilePath4Print { get; set; }
        /// <summary>
        /// A public field excluded from XML serialization, so it is null after deserializing until
        /// set again.
        /// </summary>
        [XmlIgnore]
        public Bitmap ImageData;
        [XmlIgnore]
        public string DecryptFilePath { get; set; }
        
        /// <summary>
        /// 画像サイズ
        /// </summary>
        public Size ImageSize
        {
            get { return _size; }
            set { _size = value; }
        }
        /// <summary>
        /// 暗号化チェック処理に使用
        /// </summary>
        public bool Encryption
        {
            get { return _encryption; }
            set { _encryption = value; }
        }

        #region プリント用の保証書関連情報

        /// <summary>
        /// プリント用の保証書関連情報、データ格納ファイルパス
        /// </summary>
        public string DecryptedImageFilePath4Print { get; set; }
        /// <summary>
        /// プリント用の保証書関連情報、ビットマップデータ
        /// </summary>
        public Bitmap ImageData4Print { get; set; }

        #endregion

        /// <summary>
        /// デザインに読み込んだ、画像のBitmapをDispose。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Bitmaps are released only on the explicit path; a call with false does nothing here.
            if (disposing)
            {
                DisposeImageData();
            }
        }

        private void DisposeImageData()
        {
            if (ImageData != null)
            {
                ImageData.Dispose();
                // Set to null so a repeated Dispose does not dispose the same bitmap twice.
                ImageData = null;
            }
        }
    }
}
