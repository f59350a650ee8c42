/*
 * Holds one shared set of application controllers and drives their start-up and tear-down
 * together. Code outside this class gets the single object from Instance(), assigns each
 * controller through its property, and then calls InitializeController with the shared CommonData.
 * UpdateController re-runs Initialize on most of the same controllers when the data changes.
 * DeleteInstance lets a few controllers remove their temporary images and drops the object, so the
 * next Instance() call returns an empty container whose controllers must be assigned again. The
 * container never creates controllers itself.
 */
using System;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Data;

using TalraLix.Controller;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// ControllerContainer
    /// </summary>
    public class ControllerContainer
    {
        /// <summary>
        /// Lockオブジェクト
        /// </summary>
        private static Object _lockThis = new Object();

        /// <summary>
        /// インスタンス
        /// </summary>
        private static volatile ControllerContainer _instance = null;

        #region メンバ変数
        /// <summary>
        /// Every controller field starts as null and is filled only through its property setter.
        /// </summary>
        private BootController _bootController;
        private TextController _textController;
        private StampController _stampController;
        private DesignPartsController _designPartsController;
        private ImageController _imageController;
        private PhotoBookController _photoBookController;
        private OrderController _orderController;
        private TemplateController _templateController;
        private PriceController _priceController;
        /// <summary>
        /// Refers to the TalraLix controller by full name. InitializeController sets its Logger
        /// without a null check, so it must be assigned first.
        /// </summary>
        private TalraLix.Controller.AccountingController _accountingCoutroller;
        private AnimationController _animationController;
        private SoundController _soundController;
        /// <summary>
        /// The same interface type as _iPhoneLocalController, but it is a separate slot and is
        /// initialized on its own.
        /// </summary>
        private IFileListControllerTemplate _fileListController;
        private iPhoneController _iPhoneController;
        private AndroidController _AndroidController;
        private AndroidMTPWifiController _AndroidMTPWifiController;
        private ConfigController _configController;
        private StorageController _storageController;
        private OrderIFController _orderIFController;
        private IntermediateController _intermediateController;
        private UploadController _uploadController;
        private MarketLogController _marketLogController;
        private StorageCommController _storageCommController;
        private CryptedImageController _cryptedImageController;
        #endregion

        /// <summary>
        /// プロパティ定義
        /// </summary>
        #region プロパティ
        public BootController BootController
        {
            get { return _bootController; }
            set { _bootController = value; }
        }

        public TextController TextController
        {
            get { return _textController; }
            set { _textController = value; }
        }

        public StampController StampController
        {
            get { return _stampController; }
            set { _stampController = value; }
        }

        public DesignPartsController DesignPartsController
        {
            get { return _designPartsController; }
            set { _designPartsController = value; }
        }

        public ImageController ImageController
        {
            get { return _imageController; }
            set { _imageController = value; }
        }

        public PhotoBookController PhotoBookController
        {
            get { return _photoBookController; }
            set { _photoBookController = value; }
        }

        public OrderController OrderController
        {
            get { return _orderController; }
            set { _orderController = value; }
        }

        public TemplateController TemplateController
        {
            get { return _templateController; }
            set { _templateController = value; }
        }

        public PriceController PriceController
        {
            get { return _priceController; }
            set { _priceController = value; }
        }

        public TalraLix.Controller.AccountingController AccountingController
        {
            get { return _accountingCoutroller; }
            set { _accountingCoutroller = value; }
        }

        public AnimationController AnimationController
        {
            get { return _animationController; }
            set { _animationController = value; }
        }

        public SoundController SoundController
        {
            get { return _soundController; }
            set { _soundController = value; }
        }

        public IFileListControllerTemplate FileListController
        {
            get { return _fileListController; }
            set { _fileListController = value; }
        }

        public iPhoneController iPhoneController
        {
            get { return _iPhoneController; }
            set { _iPhoneController = value; }
        }

        public AndroidController AndroidController
        {
            get { return _AndroidController; }
            set { _AndroidController = value; }
        }

        public AndroidMTPWifiController AndroidMTPWifiController
        {
            get { return _AndroidMTPWifiController; }
            set { _AndroidMTPWifiController = value; }
        }

        public ConfigController ConfigController
        {
            get { return _configController; }
            set { _configController = value; }
        }

        public StorageController StorageController
        {
            get { return _storageController; }
            set { _storageController = value; }
        }

        public OrderIFController OrderIFController
        {
            get { return _orderIFController; }
            set { _orderIFController = value; }
        }

        public IntermediateController IntermediateController
        {
            get { return _intermediateController; }
            set { _intermediateController = value; }
        }

        public UploadController UploadController
        {
            get { return _uploadController; }
            set { _uploadController = value; }
        }

        public MarketLogController MarketLogController
        {
            get { return _marketLogController; }
            set { _marketLogController = value; }
        }

        public StorageCommController StorageCommController
        {
            get { return _storageCommController; }
            set { _storageCommController = value; }
        }

        public CryptedImageController CryptedImageController
        {
            get { return _cryptedImageController; }
            set { _cryptedImageController = value; }
        }

        /// <summary>
        /// This field and _iPhoneLocalController are declared here next to their properties rather
        /// than in the member region.
        /// </summary>
        private PersonController _personController;
        public PersonController PersonController
        {
            get { return _personController; }
            set { _personController = value; }
        }

        /// <summary>
        /// Unlike the other device controllers, InitializeController and UpdateController call this
        /// one without a null check, so it must always be assigned.
        /// </summary>
        private IFileListControllerTemplate _iPhoneLocalController;
        public IFileListControllerTemplate iPhoneLocalController
        {
            get { return _iPhoneLocalController; }
            set { _iPhoneLocalController = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The constructor is protected, so outside code reaches the shared object only through
        /// Instance().
        /// </summary>
        protected ControllerContainer()
        {
        }
        #endregion

        /// <summary>
        /// インスタンス取得
        /// 
        /// 未作成、もしくは破棄されている場合、
        /// コントローラを作成する。
        /// </summary>
        /// <returns></returns>
        public static ControllerContainer Instance()
        {
            // Double-checked locking. The first check skips the lock once the object exists, and
            // the second check inside the lock stops two threads that both saw null from each
            // creating an instance.
            if (_instance == null)
            {
                lock (_lockThis)
                {
                    if (_instance == null)
                    {
                        _instance = new ControllerContainer();
                    }
                }
            }
            
            return _instance;
        }

        /// <summary>
        /// インスタンス破棄
        /// </summary>
        public static void DeleteInstance()
        {
            // If there is no instance, this call does nothing. Otherwise, cleanup runs on the old
            // object before the field is cleared, so the controllers can still be reached while
            // they release their resources.
            if (_instance != null)
            {
                _instance.DeleteInstanceLocal();
                // After this line, Instance() builds a fresh container. Every controller must be
                // set again before InitializeController is called on it.
                _instance = null;
            }
        }

        /// <summary>
        /// インスタンス破棄
        /// </summary>
        private void DeleteInstanceLocal()
        {
            // Each cleanup step is guarded because the controller may never have been assigned.
            if (_imageController != null)
            {
                _imageController.UnInitialize();
            }

            // The call reads the design from the CommonData singleton, so that data must still
            // hold a photo book when DeleteInstance runs.
            if (_photoBookController != null)
            {
                // 表紙背景ページのプレビューイメージ削除
                _photoBookController.DeleteBackGroundPreviewImage(ServiceApp.Common.Data.CommonData.GetInstance().PhotoBook.Design);
            }

            if (_cryptedImageController != null)
            {
                // 復号ツールのテンポラリイメージ削除
                _cryptedImageController.Uninitialize();
            }

        }

        /// <summary>
        /// コントローラ初期化
        /// </summary>
        /// <param name="controllerInitializeData">初期化データ</param>
        public void InitializeController(CommonData controllerInitializeData)
        {
            // The config controller goes first. The order of the fixed calls that follow is the
            // order in which each controller sees the data. All of these calls, and the Logger
            // assignment below, dereference their fields directly, so those controllers must be
            // assigned before this method runs.
            _configController.Initialize(controllerInitializeData);
            _photoBookController.Initialize(controllerInitializeData);
            _orderController.Initialize(controllerInitializeData);
            _textController.Initialize(controllerInitializeData);
            _stampController.Initialize(controllerInitializeData);
            _imageController.Initialize(controllerInitializeData);
            _templateController.Initialize(controllerInitializeData);
            _priceController.Initialize(controllerInitializeData);
            _fileListController.Initialize(controllerInitializeData);
            _cryptedImageController.Initialize(controllerInitializeData);
            _iPhoneLocalController.Initialize(controllerInitializeData);

            // Optional controllers are null-checked from here on, so a setup that lacks them can
            // leave them unset.
            if(_intermediateController != null)
                _intermediateController.Initialize(controllerInitializeData);

            // This is a virtual call, so a subclass that overrides it decides which media
            // controllers start.
            InitializeMediaController(controllerInitializeData);

            // The Wi-Fi Android controller is initialized after the other media controllers, not
            // inside InitializeMediaController.
            if (_AndroidMTPWifiController != null)
            {
                _AndroidMTPWifiController.Initialize(controllerInitializeData);
            }

            if (_personController != null)
            {
                _personController.Initialize(controllerInitializeData);
            }

            // TalraLix.Wrapper.NumberControllerWrapper への Logger設定
            TalraLix.Wrapper.NumberControllerWrapper.Logger = (ILogWriterCS)NorsaVex.Log.LogWriterCS.Instance;

            // CUPS print アカウンティング管理cs用への Logger設定
            _accountingCoutroller.Logger = (ILogWriterCS)NorsaVex.Log.LogWriterCS.Instance;

            // ShzAccessコントローラ初期化
            if (_uploadController != null)
            {
                // The upload, market log and storage communication controllers are started last,
                // after the loggers are set. They are not run again by UpdateController.
                _uploadController.Initialize(controllerInitializeData);
            }

            // 行動ログコントローラ初期化
            if (_marketLogController != null)
            {
                _marketLogController.Initialize(controllerInitializeData);
            }

            // Storageコントローラ初期化
            if (_storageCommController != null)
            {
                _storageCommController.Initialize(controllerInitializeData);
            }

        }

        /// <summary>
        /// コントローラ更新
        /// </summary>
        /// <param name="controllerInitializeData">初期化・更新データ</param>
        public void UpdateController(CommonData controllerInitializeData)
        {
            // This re-runs Initialize with new data. It does not touch the config, crypted image,
            // upload, market log or storage communication controllers, and it does not reset the
            // loggers.
            _photoBookController.Initialize(controllerInitializeData);
            _orderController.Initialize(controllerInitializeData);
            _textController.Initialize(controllerInitializeData);
            _stampController.Initialize(controllerInitializeData);
            _imageController.Initialize(controllerInitializeData);
            _templateController.Initialize(controllerInitializeData);
            _priceController.Initialize(controllerInitializeData);
            _fileListController.Initialize(controllerInitializeData);
            // Here the intermediate controller is called without the null check that
            // InitializeController uses.
            _intermediateController.Initialize(controllerInitializeData);
            _iPhoneLocalController.Initialize(controllerInitializeData);
            // The media controllers are refreshed through the same virtual method used at
            // start-up.
            InitializeMediaController(controllerInitializeData);
            if (_AndroidMTPWifiController != null)
            {
                _AndroidMTPWifiController.Initialize(controllerInitializeData);
            }
            // The person controller is also called here without a null check.
            _personController.Initialize(controllerInitializeData);
        }

        /// <summary>
        /// HelperコントローラにアプリケーションのIDを設定
        /// </summary>
        /// <param name="helperId">アプリケーションのID</param>
        public void SetHelperId(int helperId)
        {
            // This goes through the properties, so these three controllers must already be
            // assigned. The same ID is copied into each of them.
            this.PhotoBookController.HelperId = helperId;
            this.OrderController.HelperId = helperId;
            this.TemplateController.HelperId = helperId;
        }

        /// <summary>
        /// メディアコントローラ初期化
        /// </summary>
        /// <param name="controllerInitializeData">初期化・更新データ</param>
        public virtual void InitializeMediaController(CommonData controllerInitializeData)
        {
            // Each media source is optional. An unset one is skipped, so a machine without, for
            // example, an Android link leaves that slot null.
            if (_iPhoneController != null)
            {
                _iPhoneController.Initialize(controllerInitializeData);
            }

            if (_AndroidController != null)
            {
                _AndroidController.Initialize(controllerInitializeData);
            }

            if (_storageController != null)
            {
                _storageController.Initialize(controllerInitializeData);
            }
        }
    }
}
