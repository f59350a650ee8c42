/*
 * Holds the shared enums, the accounting error record and a set of order-handling helpers for
 * OrderController. GetE15FileInfo and ChangeReceptionNo both work on a spool folder named by the
 * spool path plus a reception number. ChangeReceptionNo makes sure the new folder exists before it
 * stores the new number, and GetE15FileInfo later reads the info file from the folder named by
 * _orderInfo.ReceptionNo. GetPriceInfoFromXML copies prices from an XML file into the configured
 * categories and publishes the result on the CommonData singleton, which also serves as its
 * done-once guard. CheckPrintImage and ThrowServiceAppExceptionWhenError turn image and
 * receipt-printer problems into a flag or a ServiceAppException.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Utility;
using AlroBex.Core;


namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// このクラスはServiceAPP.Center、ServiceAPP.Launcher両者で共用します。
    /// </summary>
    public partial class OrderController
    {
        #region -ENUM-
        /// <summary>
        /// Values 1 and 2 each select one copy and 3 selects both; numerically both equals customer
        /// OR shop (1 | 2 = 3), though the enum is not marked with FlagsAttribute.
        /// </summary>
        private enum ReceiptTypeNum
        {
            /// <summary>
            /// 1:客控えのみ印刷
            /// </summary>
            customer = 1,

            /// <summary>
            /// 2:店控えのみ印刷
            /// </summary>
            shop = 2,

            /// <summary>
            /// 3:客控えと店控え印刷
            /// </summary>
            both = 3,
        }

        /// <summary>
        /// orderNumber, labOrderNumber and labLabAcceptNumber all have the value 1, so they compare
        /// equal, casting 1 to this enum gives one value that stands for all three, and a switch
        /// can use only one of them as a case label.
        /// </summary>
        private enum ReceiptVariableFormat : int
        {
            /// <summary>
            /// 1:注文NO
            /// </summary>
            orderNumber = 1,

            /// <summary>
            /// 1:Lab注文NO
            /// </summary>
            labOrderNumber = 1,

            /// <summary>
            /// 1:Labアクセプト番号
            /// </summary>
            labLabAcceptNumber = 1,

            /// <summary>
            /// 2:プリントサイズ
            /// </summary>
            printSize = 2,

            /// <summary>
            /// 3:プリント枚数
            /// </summary>
            printCount = 3,

            /// <summary>
            /// 4:プリントサイズ値段
            /// </summary>
            printSizePrice = 4,

            /// <summary>
            /// 5:プリントサイズ小計
            /// </summary>
            printSizeSubTotal = 5,

            /// <summary>
            /// 6:フリーテキスト
            /// </summary>
            freeText = 6,
        }

        /// <summary>
        /// Values are 0, 1 and 2, a plain sequence rather than single bits, so they cannot be
        /// combined with OR the way AddOptionType members can.
        /// </summary>
        private enum MarketLogInfoType : int
        {
            //!< 冊数
            Book = 0x00000000,
            //!< コメント付加の有無
            Comment = 0x00000001,
            //!< スタンプ付加の有無 ビットシフト：8bit
            Stamp = 0x00000002,
        }

        /// <summary>
        /// Declared without an access modifier, so as a nested type it is private to
        /// OrderController. Each option has its own byte of the int: comment in the lowest byte,
        /// stamp in the second, reserve in the third and reserve2 in the fourth. The combined
        /// members are ORs of these, e.g. AddCommentStampReserve = 0x00000001 | 0x00000100 |
        /// 0x00010000 = 0x00010101.
        /// </summary>
        enum AddOptionType : int
        {
            /// <summary>
            /// Zero sets no option bit, so all four bools in AddOption read false.
            /// </summary>
            NoOption = 0x00000000, //!< コメントスタンプ無し
            AddComment = 0x00000001, //!< コメント有り
            /// <summary>
            /// 0x100 is bit 8, the lowest bit of the second byte, which AddOption reads as
            /// isAddedStamp.
            /// </summary>
            AddStamp = 0x00000100, //!< スタンプ有り
            /// <summary>
            /// Equals 0x00000101, the comment and stamp bytes both set.
            /// </summary>
            AddCommentStamp = AddComment | AddStamp,                     //!< コメント、スタンプ有り
            /// <summary>
            /// 0x00010000 is bit 16, the lowest bit of the third byte, which AddOption reads as
            /// isAddedReserve.
            /// </summary>
            AddReserve = 0x00010000, //!< 予約1有り
            AddCommentReserve = AddComment | AddReserve,                  //!< コメント、予約1有り
            AddStampReserve = AddStamp | AddReserve,                    //!< スタンプ、予約1有り
            AddCommentStampReserve = AddComment | AddStamp | AddReserve, //!< コメント、スタンプ、予約1有り
            /// <summary>
            /// 0x01000000 is bit 24, the lowest bit of the fourth byte, which AddOption reads as
            /// isAddedReserve2; no combined member includes it.
            /// </summary>
            AddReserve2 = 0x01000000, //!< 予約2有り
        }

        /// <summary>
        /// PC上に存在する追加オプション
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct AddOption
        {
            /// <summary>
            /// The explicit layout lays four 1-byte bools over the 4-byte enum, so on a
            /// little-endian machine each bool reads one byte of addOptionType. Example: writing
            /// AddCommentStamp (0x00000101) stores bytes 01 01 00 00, so isAddedComment and
            /// isAddedStamp read true and both reserve flags read false. Writing a bool changes
            /// only its own byte.
            /// </summary>
            [FieldOffset(0)]
            public AddOptionType addOptionType;

            /// <summary>
            /// Shares byte 0 with addOptionType, the byte that holds AddComment.
            /// </summary>
            [FieldOffset(0)]
            public bool isAddedComment;

            /// <summary>
            /// Byte 1, where AddStamp (0x100) sets the low bit.
            /// </summary>
            [FieldOffset(1)]
            public bool isAddedStamp;

            /// <summary>
            /// Byte 2, where AddReserve (0x10000) sets the low bit.
            /// </summary>
            [FieldOffset(2)]
            public bool isAddedReserve;

            /// <summary>
            /// Byte 3, where AddReserve2 (0x01000000) sets the low bit.
            /// </summary>
            [FieldOffset(3)]
            public bool isAddedReserve2;
        }

        /// <summary>
        /// PNS送信タイプ
        /// </summary>
        private enum AccountingType4MarketingLog
        {
            /// <summary>
            /// PNS発券
            /// </summary>
            PnsAccounting = 1,

            /// <summary>
            /// USB受注
            /// </summary>
            UsbAccounting,

            /// <summary>
            /// インストール時発券
            /// </summary>
            InstallAccounting,

            /// <summary>
            /// ログ取得
            /// </summary>
            LogAccounting
        };

        /// <summary>
        /// The values are fixed explicitly, so reordering the members does not change the stored
        /// numbers; None at 0 is also what an unset field of this type reads as.
        /// </summary>
        public enum IndexPrint
        {
            None = 0,
            PerOrder = 1,
            PerBook = 2,
        };

        /// <summary>
        /// None is 0, so a field or array element of this type that was never assigned reads as
        /// None.
        /// </summary>
        public enum ReceptionInfoServiceStatus
        {
            None = 0,
            Suspend = 1,
            Complete = 2,
        }
        #endregion

        #region -DELEGATES & EVENTS-

        /// <summary>
        /// Callback that receives an AccountingDefinition; it is the type of the alertHandler
        /// parameter of CheckPNS4ServiceStarting4Launcher, which does not invoke it here.
        /// </summary>
        public delegate void NotifyAlert(AccountingDefinition account);

        #endregion

        #region -PUBLIC-

        /// <summary>
        /// Read-only pair of an accounting error code and a date: both are set once in the
        /// constructor and exposed through get-only properties.
        /// </summary>
        public class AccountingDefinition
        {
            /// <summary>
            /// Members take implicit values 0 to 11 in declaration order, which the 7 and 11
            /// remarks agree with. Each PNS member has an even value and its MARKET twin the next
            /// odd value, so inserting a member in the middle shifts every later number.
            /// </summary>
            public enum AccountingError
            {
                START_CONNECT_FAILURE_PNS,
                START_CONNECT_FAILURE_MARKET,
                START_LICENSE_UNAUTHORIZED_PNS,
                START_LICENSE_UNAUTHORIZED_MARKET,
                START_LICENSE_LIMIT_WARNING_PNS,
                START_LICENSE_LIMIT_WARNING_MARKET,
                START_LICENSE_ILLEGAL_PNS,
                START_LICENSE_ILLEGAL_MARKET,  //!< 7
                START_SHOPINFO_ILLEGAL_PNS,
                START_SHOPINFO_ILLEGAL_MARKET,
                ORDER_LICENSE_ILLEGAL_PNS,
                ORDER_LICENSE_ILLEGAL_MARKET  //!< 11
            }

            /// <summary>
            /// Set only in the constructor and read through ErrorValue.
            /// </summary>
            private AccountingError _errorValue;
            /// <summary>
            /// Stored as given; the constructor does not check or convert it.
            /// </summary>
            private DateTime _displayDate;

            /// <summary>
            /// No validation takes place: any AccountingError, including an integer cast outside 0
            /// to 11, and any DateTime are accepted.
            /// </summary>
            public AccountingDefinition(AccountingError ae, DateTime dt)
            {
                _errorValue = ae;
                _displayDate = dt;
            }
            public AccountingError ErrorValue
            {
                get { return _errorValue; }
            }
            public DateTime DisplayDate
            {
                get { return _displayDate; }
            }
        }

        #endregion

        /// <summary>
        /// E-15撮影用情報ファイルに存在する印刷時のファイル名と撮影画像ファイルパスをペアにして返す。
        /// </summary>
        internal Dictionary<string, string> GetE15FileInfo()
        {
            // The start marker is written before the try and the end marker in finally, so the end
            // marker is logged on every return and every exception.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_START);

            try
            {
                // Stays null on both early returns, so callers get null rather than an empty
                // dictionary when the folder or the info file is missing; an info file with no
                // entries yields an empty dictionary instead.
                Dictionary<string, string> ret = null;

                //現在、受注しようとしている受付番号のフォルダパス
                var receiveNumber = _orderInfo.ReceptionNo;
                // The folder is the spool path joined with the current reception number, the same
                // layout that ChangeReceptionNo creates.
                var targetPath = Path.Combine(_orderSpoolPath, receiveNumber);

                //存在しなければ未処理
                if (!Directory.Exists(targetPath))
                {
                    return ret;
                }

                //CSVの存在しないので、処理を終了する。
                var e15InfoFilePath = Path.Combine(targetPath, _E15InfoFileName);
                if (!File.Exists(e15InfoFilePath))
                {
                    // A missing info file returns null even though the reception folder exists.
                    return ret;
                }

                // Keys compare ordinally and ignore case, so "IMG1.JPG" and "img1.jpg" count as
                // the same copied file name.
                ret = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                var care = new SelfReceptionImageInformationController();
                // Reads the info file into entries that each carry a copied file name and the path
                // of the original captured image.
                var infos = care.Read(e15InfoFilePath);

                //Dictionaryで扱うための、シンプルなリストに変換する。
                //currentファイルには重複ファイルが無い事を保証しておくこと
                foreach (var one in infos)
                {
                    string copiedFileName = one.copiedFileName;
                    string originalFilePath = one.originalFilePath;

                    //dictionaryで複数登録で
                    if (ret.ContainsKey(copiedFileName))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Warn, string.Format("[{0}] is dupplicate filename.", copiedFileName));
                    }
                    else
                    {
                        ret.Add(copiedFileName, originalFilePath);
                    }
                }
                return ret;
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                // A ServiceAppException from the reader passes through unchanged, so it is not
                // wrapped a second time.
                throw;
            }
            catch (System.Exception e)
            {
                // Any other exception is logged at Critical and wrapped as Fatal with
                // ErrorCode.System, with the original kept as the inner exception.
                LogWriterCS.Instance.WriteLog(LogLevel.Critical, e.Message);
                throw new ServiceApp.Common.Exception.ServiceAppException
                    (
                        ServiceApp.Common.Exception.Errorlevel.Fatal,
                        ServiceApp.Common.Exception.ErrorCode.System,
                        e.Message,
                        e
                    );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_END);
            }
        }


        /// <summary>
        /// The body is empty, so instance state comes only from field initializers and from later
        /// calls such as InitialReceiptPrint.
        /// </summary>
        public OrderController()
        {
        }

        /// <summary>
        /// Holds one folder name, ImageAttribute. readonly fixes only the reference; the list
        /// itself can still be changed through Add or Remove.
        /// </summary>
        private static readonly IList<string> ADDORDER_COPY_TARGETDIR = new List<string>
        { 
            //Unmodifiareファイルの付帯情報用
            @"ImageAttribute"
        };

        /// <summary>
        /// 起動時PNS疎通確認のいらんライセンス判定をはぶくようにしたので、なくなりました。
        /// </summary>
        public virtual void CheckPNS4ServiceStarting4Launcher(RunWorkerCompletedEventHandler bootCheckCompleteHandler, NotifyAlert alertHandler)
        {
        }

        /// <summary>
        /// Returns true unconditionally in this class and sets no flag; a derived class can
        /// override it because it is virtual.
        /// </summary>
        public virtual bool CheckLicenceAndSetFlagSync()
        {
            return true;
        }

        /// <summary>
        /// Produces an eight-digit string of a four-digit year, two-digit month and two-digit day
        /// with no separators. The field is static but not readonly, so an assignment anywhere
        /// changes it for every instance.
        /// </summary>
        protected static string PNSDateFormat = "yyyyMMdd";


        /// <summary>
        /// Path.Combine inserts the platform separator, giving a relative path of the form
        /// Order\Order{0} on Windows; string.Format with an id of 5 yields Order\Order5.
        /// </summary>
        private static readonly string SUSPEND_ORDER_SERVICE_FOLDER_NAME_FORMAT = Path.Combine("Order", "Order{0}");

        /// <summary>
        /// Same pattern under Complete, so string.Format with 5 yields Complete\Order5 on Windows.
        /// </summary>
        private static readonly string COMPLETE_ORDER_SERVICE_FOLDER_NAME_FORMAT = Path.Combine("Complete", "Order{0}");

        /// <summary>
        /// Static and null at start, so it is shared by all controllers, and indexing it before it
        /// is assigned throws NullReferenceException.
        /// </summary>
        private static Dictionary<AddOptionType, int> AddOptionTableKindOfPC = null;

        /// <summary>
        /// Follows the same rules as AddOptionTableKindOfPC: static, shared, and null until
        /// assigned.
        /// </summary>
        private static Dictionary<AddOptionType, int> AddOptionTableKindOfPCForYA = null;

        /// <summary>
        /// 今回必要になったReceiptPrintをOrderControllerのメンバ上で初期化
        /// </summary>
        /// <param name="receiptData"></param>
        public void InitialReceiptPrint(ServiceApplication.SchemaClasses.Legacy.Receipt receiptData)
        {
            // Only stores the data on the existing _ServiceAppReceiptPrint instance, which must
            // already be non-null or this line throws NullReferenceException; nothing is printed
            // here.
            _ServiceAppReceiptPrint.ReceiptData = receiptData;
        }

        /// <summary>
        /// レシートのエラーコードからServiceAppExceptionを投げる
        /// </summary>
        /// <param name="result"></param>
        private void ThrowServiceAppExceptionWhenError(ServiceApplication.ReceiptPrint.ReceiptErrorCode result)
        {
            // Maps each receipt result to a fatal ServiceAppException, with NONE as the only code
            // that returns normally; any code not listed falls to ReceiptIllegal.
            switch (result)
            {
                // Hardware mismatch and template problems share the ReceiptPrintSetting code, so a
                // caller cannot tell them apart from the error code alone.
                case ServiceApplication.ReceiptPrint.ReceiptErrorCode.UNMATCHPRTHARDWARE:
                case ServiceApplication.ReceiptPrint.ReceiptErrorCode.TEMPLATE:
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.ReceiptPrintSetting);
                // Running out of paper gets its own code, ReceiptPaperEnd, separate from the
                // setting errors.
                case ServiceApplication.ReceiptPrint.ReceiptErrorCode.PRINTERPAPERISEMPTY:
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.ReceiptPaperEnd);
                case ServiceApplication.ReceiptPrint.ReceiptErrorCode.NONE:
                    return;
                default:
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.ReceiptIllegal);
            }
        }

        /// <summary>
        /// クラスorderInfoにnewReceptionNoをセット
        /// </summary>
        /// <param name="orderInfo"></param>
        /// <param name="orderSpoolPath"></param>
        /// <param name="newReceptionNo"></param>
        /// <param name="bootMode"></param>
        public void ChangeReceptionNo(ServiceApp.Common.Data.OrderInfo orderInfo, string orderSpoolPath, string newReceptionNo, ServiceApp.Common.Data.BootData.BootMode bootMode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_START);

            // There is no catch block, so IO errors from the delete or the create propagate
            // unwrapped, unlike in GetE15FileInfo, which wraps them.
            try
            {
                // Equal numbers mean no folder is deleted or created. The string comparison is
                // ordinal and case-sensitive, so "a1" and "A1" count as different numbers.
                if (orderInfo.ReceptionNo == newReceptionNo)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("Input reception Number is same value. ReceptionNo:{0}", newReceptionNo));
                    return;
                }

                // Only COMMERCIAL mode deletes the old folder; in every other mode the old folder
                // and its files stay in place.
                if (bootMode == ServiceApp.Common.Data.BootData.BootMode.COMMERCIAL)
                {
                    //条件をつけたのは、E-15受注時に前のフォルダに移動したファイルが見つからないため。
                    var oldDir = Path.Combine(orderSpoolPath, orderInfo.ReceptionNo);

                    // The delete runs before the new folder is made, so if CreateDirectory then
                    // fails, the old folder is already gone while orderInfo still holds the old
                    // number.
                    IOController.DeleteFolder(oldDir);
                }

                /* *
                 * 必ず新規受付番号のフォルダがあるようにする
                 *　*なんか変わるときまずいかも。過去の経緯なので。 
                 * */
                var newDir = Path.Combine(orderSpoolPath, newReceptionNo);
                // CreateDirectory does nothing when the folder already exists and creates any
                // missing parent folders, so repeating the call is harmless.
                Directory.CreateDirectory(newDir);

                // The number is assigned last, only after the folder exists, so a failure above
                // leaves orderInfo.ReceptionNo unchanged.
                orderInfo.ReceptionNo = newReceptionNo;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// 加工をしないでイメージパスの保存　保存してないので、テキスト用及びファイルが存在しなかった時用に、存在していないファイルへのパスが入る。
        /// </summary>
        /// <param name="unmodifiableImageData"></param>
        protected virtual string GetUnmodifiableImagePath4Print(ServiceApp.Common.Data.UnmodifiableImageData unmodifiableImageData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_START);

            try
            {
                // Returns the stored property without checking that a file exists at that path.
                return unmodifiableImageData.FilePath4Print;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// The body only writes the debug start and end markers; nothing is saved unless a derived
        /// class overrides the method.
        /// </summary>
        protected virtual void SaveUnmodifiableImage4Print(ServiceApp.Common.Data.UnmodifiableImageData unmodifiableImageData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_START);

            try
            {
                //Order.cs側の改修
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// プルント原稿を作成した画像内の確認
        /// </summary>
        protected bool CheckPrintImage(ServiceApp.Common.Data.PhotoBook _photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, "CheckPrintImage:------ START ------");
            // Starts false and is only ever set to true, so one bad frame makes the result true
            // even if every later frame is fine.
            bool isError = false;
            // The loops do not stop at the first error, so every bad frame on every page gets its
            // own log entries.
            try
            {
                foreach (var page in _photoBook.PageBase)
                {
                    // Only pages of type Middle are checked; other page types, and frames that are
                    // not image frames, are skipped.
                    if (page.Type == ServiceApp.Common.Data.PageType.Middle)
                    {
                        foreach (ServiceApp.Common.Data.Frame frame in page.FrameList)
                        {
                            if (frame.Type == ServiceApp.Common.Data.FrameType.Image)
                            {
                                Size imageSize = new Size(0, 0);

                                //404に対応する為に画像ファイルが存在するか＝正常に読み込めるかを判定する
                                bool result = ServiceApp.Common.Helper.ImageHelper.GetImageSize(frame.ImageData.CurFilePath, ref imageSize);
                                // A false result from GetImageSize counts as a missing or
                                // unreadable image, and the trim checks are then skipped for this
                                // frame.
                                if (result == false)
                                {
                                    isError = true;
                                    LogWriterCS.Instance.WriteLog(LogLevel.Info, "Print Error ImagePath :" + frame.ImageData.CurFilePath);
                                }
                                else
                                {
                                    // The trim area must fit inside the real image: the right edge
                                    // Left + Width must not exceed the image width, and the bottom
                                    // edge Top + Height must not exceed its height. Example: width
                                    // 1000 with Left 200 and Width 900 gives 1100 > 1000, so the
                                    // frame is flagged; Left 100 gives exactly 1000 and passes.
                                    bool isTrimError = false;
                                    //画像の幅の確認
                                    if (imageSize.Width < frame.ImageData.EditData.TrimArea.Left + frame.ImageData.EditData.TrimArea.Width)
                                    {
                                        //空写の検出
                                        isTrimError = true;
                                    }
                                    //画像の高さの確認
                                    if (imageSize.Height < frame.ImageData.EditData.TrimArea.Top + frame.ImageData.EditData.TrimArea.Height)
                                    {
                                        //空写の検出
                                        isTrimError = true;

                                    }
                                    // Logs the actual image size, the trim rectangle and the size
                                    // recorded in MetaData together, so the mismatch can be
                                    // compared from the log alone.
                                    if (isTrimError)
                                    {
                                        isError = true;
                                        LogWriterCS.Instance.WriteLog(LogLevel.Info, "Print Error ImagePath :" + frame.ImageData.CurFilePath);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("imageSize[width:{0},height:{1}]", imageSize.Width.ToString(), imageSize.Height.ToString()));
                                        LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("TrimArea[top:{0},left:{1},width:{2},height:{3}]", frame.ImageData.EditData.TrimArea.Top.ToString(), frame.ImageData.EditData.TrimArea.Left.ToString(), frame.ImageData.EditData.TrimArea.Width.ToString(), frame.ImageData.EditData.TrimArea.Height.ToString()));
                                        LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("ImageData.MetaData[width:{0},height:{1}]", frame.ImageData.MetaData.Width.ToString(), frame.ImageData.MetaData.Height.ToString()));
                                    }
                               }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Exceptions are logged and swallowed, not rethrown. The method then returns
                // whatever isError held at that moment, so an exception on the first frame returns
                // false; a null _photoBook also ends here.
                LogWriterCS.Instance.WriteLog(LogLevel.Critical, "Fail to check Print Error Image: " + e.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, "CheckPrintImage:------ END ------");
            }
            // True means at least one image frame failed a check.
            return isError;
        }

        /// <summary>
        /// 価格情報XMLファイルから各テンプレートへ価格情報取込み処理を行う
        /// </summary>
        public void GetPriceInfoFromXML(string _priceInfoPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_START);

            try
            {
                // 取込み済みなら何もしない
                if (ServiceApp.Common.Data.CommonData.GetInstance().OrderConditionInfo != null)
                {
                    // A non-null OrderConditionInfo on the shared CommonData is the done-once
                    // flag. It is assigned only after every check below passes, so a failed load
                    // leaves it null and the next call tries again.
                    return;
                }

                ServiceApp.Common.Data.OrderConditionInfo orderCon;
                // The as cast yields null if the deserialized object has another type;
                // orderCon.PriceInfoList then throws NullReferenceException, which ends in the
                // general catch with ErrorCode.Unknown.
                orderCon = ServiceApplication.SchemaClasses.Core.SchemaClassesSerializers.Deserialize(_priceInfoPath, typeof(ServiceApp.Common.Data.OrderConditionInfo)) as ServiceApp.Common.Data.OrderConditionInfo;

                // PriceInfo 設定
                if (orderCon.PriceInfoList != null)
                {
                    // An empty list is rejected just like a null one, with ErrorCode.RetailorInfo.
                    if (orderCon.PriceInfoList.Length == 0)
                    {
                        string errStr = "GetPriceInfoFromXML PriceInfoList == 0";
                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                    }

                    // Category names are matched by substring against these localized strings, so
                    // a name that contains the word anywhere qualifies.
                    string photobook = StringTable.GetInstance().GetString((int)StringTable.SID.PhotoBook);
                    string cardName = StringTable.GetInstance().GetString((int)StringTable.SID.Card);
                    // Every configured category is compared with every price entry, so one entry
                    // can set prices in several categories. When several entries match the same
                    // course, the last one processed overwrites the price.
                    for (int j = 0; j < ServiceApp.Common.Data.CommonData.GetInstance().ConfigCategoryList.Count; j++)
                    {
                        // コース数分ループ
                        ServiceApp.Common.Data.ConfigCategory configCategoryData = ServiceApp.Common.Data.CommonData.GetInstance().ConfigCategoryList[j];
                        foreach (ServiceApp.Common.Data.PriceInfo priceInfoData in orderCon.PriceInfoList)
                        {
                            // 1:フォトブック
                            if (configCategoryData.CategoryName.Contains(photobook))
                            {
                                // Courses are tried from 1 to 5 with else-if, so an entry whose
                                // product ID equals several course IDs sets only the first of
                                // them. Before the price is stored, that course's page count must
                                // equal the entry's Pages.
                                if (configCategoryData.Cource1ProductID == priceInfoData.ProductID)
                                {
                                    // Example: if PageNumCourse1 is 20 and the entry says 24
                                    // pages, the method stops with a message built from
                                    // PriceInfoIllegall and course number 1; prices already stored
                                    // for earlier categories or courses stay changed.
                                    if (configCategoryData.PageNumCourse1 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 1);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse1 = priceInfoData.Price;
                                    // Marks the entry as used, so the check after the loops knows
                                    // it matched at least one course.
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource2ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse2 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 2);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse2 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource3ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse3 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 3);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse3 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource4ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse4 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 4);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse4 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource5ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse5 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 5);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse5 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                            }
                            // 2:ハガキ
                            else if (configCategoryData.CategoryName.Contains(cardName))
                            {
                                // The card branch matches the A4 product IDs of each course but
                                // checks and stores the same PageNumCourse and PriceCourse fields
                                // as the photobook branch. A category whose name contains both
                                // words goes only through the photobook branch because that test
                                // comes first, and a name containing neither word is skipped.
                                if (configCategoryData.Cource1A4ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse1 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 1);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse1 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource2A4ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse2 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 2);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse2 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource3A4ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse3 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 3);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse3 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource4A4ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse4 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 4);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse4 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                                else if (configCategoryData.Cource5A4ProductID == priceInfoData.ProductID)
                                {
                                    if (configCategoryData.PageNumCourse5 != priceInfoData.Pages)
                                    {
                                        string errStr = "GetPriceInfoFromXML " + configCategoryData.CategoryName + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoIllegall), 5);
                                        LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                                    }
                                    configCategoryData.PriceCourse5 = priceInfoData.Price;
                                    priceInfoData.Exists = true;
                                }
                            }
                        }
                    }
                    // 価格情報がなかった。
                    foreach (ServiceApp.Common.Data.PriceInfo priceInfoData in orderCon.PriceInfoList)
                    {
                        // Any entry that matched no course in any category stops the load with
                        // PriceInfoNotExists and that entry's product ID; only the first such
                        // entry is reported.
                        if (priceInfoData.Exists == false)
                        {
                            string errStr = "GetPriceInfoFromXML " + string.Format(StringTable.GetInstance().GetString((int)StringTable.SID.PriceInfoNotExists), priceInfoData.ProductID);
                            LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                            throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                        }
                    }

                    // 注文条件情報の設定
                    ServiceApp.Common.Data.CommonData.GetInstance().OrderConditionInfo = orderCon;
                }
                else
                {
                    // A null list fails the same way an empty one does, and OrderConditionInfo
                    // stays unset.
                    string errStr = "GetPriceInfoFromXML PriceInfoList == null";
                    LogWriterCS.Instance.WriteLog(LogLevel.Critical, errStr);
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
                }
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                // Errors raised above already carry their own message and code, so they pass
                // through and are not caught by the general handler below.
                throw;
            }
            catch (ArgumentNullException)
            {
                //serializationStreamがnullです。
                string errStr = "GetPriceInfoFromXML Deserialization Failed : get serializationStream error";
                // An ArgumentNullException from anywhere in the try, not only from the
                // deserializer, lands here and is reported with this deserialization message.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Critical, errStr);
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
            }
            catch (InvalidOperationException)
            {
                //XML ファイルを逆シリアル化できません。
                string errStr = "GetPriceInfoFromXML Deserialization Failed : unable to deserialize";
                // Mapped to RetailorInfo with a message naming a deserialization failure; the
                // original exception is not attached.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Critical, errStr);
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
            }
            catch (UnauthorizedAccessException)
            {
                //ファイルの読み取りアクセス権がユーザーにありません。
                string errStr = "GetPriceInfoFromXML Deserialization Failed : does not have required permission";
                // Read-permission problems also map to RetailorInfo; as in the two cases above,
                // the original exception is not kept as the inner exception.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Critical, errStr);
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.RetailorInfo, errStr);
            }
            catch (System.Exception ex)
            {
                string errStr = "GetPriceInfoFromXML System.Exception";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Critical, errStr);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Critical, ex.ToString());
                // Only this fallback keeps the original as the inner exception and uses
                // ErrorCode.Unknown; the full exception text is logged on the line before.
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.Unknown, errStr, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FUNC_END);
            }
        }

        #region イメージファイルパス取得処理

        /// <summary>
        /// An instance field, so a lock on it only serializes threads that use the same
        /// OrderController; separate controllers do not block each other.
        /// </summary>
        private object _createFilePathLockObj = new object();

        #endregion
    }
}
