/*
 * Loads fonts from a directory into a private collection and looks up font families by English
 * name, first among those loaded fonts, then among installed fonts, and finally falls back to the
 * generic sans-serif family. One shared instance is created lazily through Instance. Initialize
 * must run before the other methods, because it sets the logger and both font collections that
 * they use. Dispose releases both collections and marks the instance as disposed, after which the
 * guarded methods throw ObjectDisposedException.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;

using NorsaVex.Interfaces;

namespace ServiceApp.YAHomePC.Controller {
   
    /// <summary>
    /// <c>YaUploadEngine</c>で使用するCompact CameraのFont管理クラスです。
    /// </summary>
    public class FontCoctroller : IDisposable {

        #region 定数定義

        // ロケールID(EN-US)
        private const int LCID_EN_US = 1033;

        /// <summary>
        /// Compact CameraのFont Fileの拡張子を表します。
        /// </summary>
        private const string PRIVATE_FONT_FILE_EXT = "*.yapf";        // private format

        #endregion 定数定義

        #region 変数定義

        /// <summary>
        /// Fontコントローラインスタンスを保持します。
        /// </summary>
        private static FontCoctroller _instance;

        /// <summary>
        /// LogWriterインスタンスを保持します。
        /// </summary>        
        private ILogWriterCS _log;

        /// <summary>
        /// PrivateFontsオブジェクトを保持します。
        /// </summary>
        private PrivateFontCollection _privateFontCollection;

        /// <summary>
        /// InstalledFontsオブジェクトを保持します。
        /// </summary>
        private InstalledFontCollection _installedFontCollection;

        /// <summary>
        /// インスタンスの廃棄フラグを保持します。
        /// </summary>
        private bool _disposed = false;

        #endregion 変数定義

        #region プロパティ定義

        /// <summary>
        /// Fontコントローラインスタンスを取得します。
        /// </summary>
        public static FontCoctroller Instance {
            get {
                // The first access creates the instance, and every later access returns that same
                // object.
                if(null == _instance) {
                    _instance = new FontCoctroller();
                }
                return _instance;
            }
        }

        #endregion プロパティ定義

        #region 公開メソッド

        /// <summary>
        /// FontControllerを初期化します。
        /// </summary>
        /// <param name="log">LogWriterインスタンス</param>
        public void Initialize(ILogWriterCS log) {
            // A second call creates new collections, so private fonts added before that call are
            // no longer found by GetFontFamily.
            ThrowExceptionIfDisposed();
            _log = log;
            _privateFontCollection = new PrivateFontCollection();
            _installedFontCollection = new InstalledFontCollection();
        }

        /// <summary>
        /// Private Fontを追加します。
        /// </summary>
        /// <param name="privateFontDir">Private Fontが格納されているディレクトリパス</param>
        public void AddPrivateFonts(string privateFontDir) {
            // The logger is used before the disposed check, so Initialize must have been called
            // first.
            _log.WriteLog(LogLevel.TRACE, LogMessage.EnterMethod);
            try {
                ThrowExceptionIfDisposed();

                //
                // privateFontDirが存在するかをまず確認する。
                // 存在する場合、ディレクトリから*.yapfを検索して、_privateFontCollectionに
                // 登録する。
                //
                string[] privateFontFilenameArray = null;
                if(Directory.Exists(privateFontDir)) {
                    // Only files that sit directly in this directory and match the extension
                    // pattern are loaded; subdirectories are not searched.
                    privateFontFilenameArray = Directory.GetFiles(privateFontDir, PRIVATE_FONT_FILE_EXT, SearchOption.TopDirectoryOnly);
                } else {
                    // An empty array skips the loop, so a missing directory is logged but does not
                    // throw.
                    privateFontFilenameArray = new string[0];
                    _log.WriteLog(LogLevel.WARN, String.Format("PFdir({0}) not found.", privateFontDir));
                }

                foreach(string filename in privateFontFilenameArray) {
                    try {
                        _privateFontCollection.AddFontFile(filename);
                    } catch(OutOfMemoryException) {
                        throw;
                    } catch(Exception ex) {
                        _log.WriteLog(LogLevel.WARN, String.Format("Font({0}) is not supported. Occured exception:{1}", filename, ex.ToString()));
                    }
                }
                // This counts every family in the collection, including those from earlier calls,
                // so it warns only when no font has been loaded at all.
                if(_privateFontCollection.Families.Length == 0) {
                    _log.WriteLog(LogLevel.WARN, String.Format("Not found supported font file in dir({0}).", privateFontDir));
                }
            } finally {
                // Runs even when an exception escapes, so the exit trace is always written.
                _log.WriteLog(LogLevel.TRACE, LogMessage.ExitMethod);
            }
        }

        /// <summary>
        /// <c>_privateFontCollection</c>に登録されているFontFamilyNameから
        /// 見つかった場合はそれ、見つからなかった場合はGenericSansSerifを返します。
        /// </summary>
        /// <param name="fontFamilyName">FontFamilyName</param>
        /// <returns>_privateFontCollection.FamiliesのNameがfontFamilyName
        /// と一致した場合はそれ、見つからなかった場合はGenericSansSerifを返します。
        /// </returns>
        public FontFamily GetFontFamily(string fontFamilyName) {
            // Requires Initialize to have run, because the collections are created there.
            ThrowExceptionIfDisposed();
            // Names are compared exactly in their US English form (LCID 1033), so when a private
            // and an installed font share a name, the private one is returned.
            FontFamily fontFamily = Array.Find(_privateFontCollection.Families, p => p.GetName(LCID_EN_US) == fontFamilyName);
            if(fontFamily != null) {
                return fontFamily;
            }
            // PrivateFontCollectionからだめだったら次は組み込みFontで探索
            fontFamily = Array.Find(_installedFontCollection.Families, p => p.GetName(LCID_EN_US) == fontFamilyName);
            // If the installed fonts do not match either, the method returns the generic
            // sans-serif family, so callers never receive null.
            if(fontFamily != null) {
                return fontFamily;
            }
            // 見つからないときはDefaultのFontを返す
            return FontFamily.GenericSansSerif;
        }
        #endregion 公開メソッド

        #region 非公開メソッド

        /// <summary>
        /// 廃棄済みの場合ObjectDisposedExceptionを発生させます。
        /// </summary>
        protected void ThrowExceptionIfDisposed() {
            if(_disposed) {                
                // Uses the runtime type name, so a subclass reports its own type.
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        #endregion 非公開メソッド       

        #region IDisposableメンバー

        /// <summary>
        /// インスタンスが使用したすべてのリソースを解放します。
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // After an explicit Dispose, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FontCoctroller() {
            // Passing false leaves the managed font collections untouched and only sets the
            // disposed flag.
            Dispose(false);
        }

        /// <summary>
        /// 指定されたインスタンスが占有するリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージオブジェクトを破棄するかどうか</param>
        protected virtual void Dispose(bool disposing) {
            // Makes repeated Dispose calls harmless.
            if(_disposed) {
                return;
            }
            if(disposing) {
                // Managed Resource Dispose
                if(_privateFontCollection != null) {
                    _privateFontCollection.Dispose();
                    _privateFontCollection = null;
                }
                if(_installedFontCollection != null) {
                    _installedFontCollection.Dispose();
                    _installedFontCollection = null;
                }
                _log = null;
            }

            // The flag is set on both the explicit and the finalizer path.
            _disposed = true;
        }

        #endregion IDisposableメンバー
    }
}
