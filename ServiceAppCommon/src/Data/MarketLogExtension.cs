/*
 * Extends the schema MarketLog with in-memory lists for screen operations, stamps, targets, edit
 * periods, detected people and per-image analysis records, and builds the whole nested Service and
 * Common object tree up front so that later writes need no null checks. Screen actions are counted
 * through IncrementActionList and UpdateActionList, which find or create one OperationExtension
 * per screen and one Action inside it. The other Set methods copy data into the log from the
 * CommonData singleton, the person controller and image-library result structs.
 * SetEvalutionResultInfo only works after SetAnalysisResultInfo has added a record for the same
 * image id. ClearData resets the object for reuse and re-arms the one-time writes in
 * SetPersonsInfo and SetPageInfo.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ServiceApplication.SchemaClasses.Log;
using ServiceApp.Common.Data;

namespace ServiceApp.Common.Data
{
    using Exception = System.Exception;
    /// <summary>
    /// ログ情報のクラス
    /// </summary>
    public class MarketLogExtension : ServiceApplication.SchemaClasses.Log.MarketLog
    {
        /// <summary>
        /// 操作情報
        /// </summary>
        private List<OperationExtension> _operationList;
        /// <summary>
        /// 利用スタンプ情報
        /// </summary>
        private List<Stamp> _stampsList;
        /// <summary>
        /// 登場人物
        /// </summary>
        private List<string> _targetList;
        /// <summary>
        /// 作成時間
        /// </summary>
        private List<EditPeriod> _editPeriodList;
        /// <summary>
        /// 人物情報
        /// </summary>
        private List<ServiceApplication.SchemaClasses.Log.Person> _personInfoList;

        /// <summary>
        /// 顔画像情報
        /// </summary>
        private List<IoInfo> _ioInfoList;

        /// <summary>
        /// システム情報
        /// </summary>
        private ServiceApplication.SystemInformation.SystemInformation _systemInformation;

        /// <summary>
        /// サービス種別
        /// </summary>
        public enum ServiceType
        {
            /// <summary>
            /// キオスク
            /// </summary>
            TypeKiosk = 0,
            /// <summary>
            /// PC
            /// </summary>
            TypePc,
            /// <summary>
            /// モバイル
            /// </summary>
            TypeMobile,
        }

        /// <summary>
        /// 操作終了ステータス
        /// </summary>
        public enum EndType
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal = 0,
            /// <summary>
            /// キャンセル
            /// </summary>
            Cancel = 1,
            /// <summary>
            /// Timeout
            /// </summary>
            Timeout = 2,
        }

        /// <summary>
        /// フィールドID
        /// </summary>
        public enum FieldID
        {
            /// <summary>
            /// FieldFirst
            /// </summary>
            FieldFirst = 0,
            /// <summary>
            /// FieldOrder
            /// </summary>
            FieldOrder = 1,
            /// <summary>
            /// FieldMax
            /// </summary>
            FieldMax = 2,
        }

        /// <summary>
        /// IO情報取得
        /// </summary>
        public List<IoInfo> IoInfoList
        {
            get
            {
                return this._ioInfoList;
            }
            set
            {
                this._ioInfoList = value;
            }
        }

        /// <summary>
        /// 人物情報取得
        /// </summary>
        public List<ServiceApplication.SchemaClasses.Log.Person> PersonInfoList
        {
            get
            {
                return this._personInfoList;
            }
            set
            {
                this._personInfoList = value;
            }
        }

        /// <summary>
        /// 編集時間取得
        /// </summary>
        public List<EditPeriod> EditPeriod
        {
            get
            {
                return this._editPeriodList;
            }
            set
            {
                this._editPeriodList = value;
            }
        }

        /// <summary>
        /// スタンプ情報取得
        /// </summary>
        public List<Stamp> StampList
        {
            get
            {
                return this._stampsList;
            }
            set
            {
                this._stampsList = value;
            }
        }

        /// <summary>
        /// 操作情報
        /// </summary>
        public List<OperationExtension> OperationList
        {
            get
            {
                return this._operationList;
            }
            set
            {
                this._operationList = value;
            }
        }

        /// <summary>
        /// 登場人物
        /// </summary>
        public List<string> TargetList
        {
            get
            {
                return this._targetList;
            }
            set
            {
                this._targetList = value;
            }
        }

        /// <summary>
        /// システム情報取得
        /// </summary>
        public ServiceApplication.SystemInformation.SystemInformation SystemInformation
        {
            get
            {
                return this._systemInformation;
            }
            set
            {
                this._systemInformation = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MarketLogExtension() : base()
        {
            // Every nested object that ClearData, ClearPersonsInfoFirst and the Set methods
            // dereference is allocated here. For example, ClearData writes Service.Hardware.CPU
            // and Service.Product.Front.Title directly, so dropping any of these allocations makes
            // those writes throw NullReferenceException.
            this.Service = new Service();
            this.Service.Hardware = new Hardware();
            // Softwares starts with exactly one entry. ClearData resets the fields of whatever
            // entries the array holds and checks only that the array itself is not null.
            this.Service.Softwares = new Software[1];
            this.Service.Softwares[0] = new Software();
            this.Service.Account = new Account();
            this.Service.Order = new Order();
            this.Service.Product = new Product();
            this.Service.Product.CreationPeriod = new CreationPeriod();
            this.Service.Product.Front = new Front();
            this.Service.Product.Front.Title = new Title();
            this.Service.Product.Front.SubTitle = new Title();
            this.Service.Product.PageNum = new PageNum();
            this.Service.Product.Middle = new Middle();
            this.Service.ImageOrganizer = new ImageOrganizer();
            this.Service.ImageOrganizer.AnalyzeImage = new AnalyzeImage();
            this.Service.ImageOrganizer.PersonClass = new ServiceApplication.SchemaClasses.Log.PersonClass();
            // MainPersons and PriorityPersons each get two slots. SetPersonsInfo and
            // ClearPersonsInfoFirst use only index 0, and in this class index 1 is touched only by
            // the reset loops in ClearData.
            this.Service.ImageOrganizer.MainPersons = new MainPersons[2];
            this.Service.ImageOrganizer.MainPersons[0] = new MainPersons();
            // An empty occasion on slot 0 is the marker SetPersonsInfo reads as "not yet
            // recorded", so this starting value lets the first SetPersonsInfo call write the
            // cluster ids.
            this.Service.ImageOrganizer.MainPersons[0].occasion = string.Empty;
            this.Service.ImageOrganizer.MainPersons[1] = new MainPersons();
            this.Service.ImageOrganizer.PriorityPersons = new MainPersons[2];
            this.Service.ImageOrganizer.PriorityPersons[0] = new MainPersons();
            this.Service.ImageOrganizer.PriorityPersons[0].occasion = string.Empty;
            this.Service.ImageOrganizer.PriorityPersons[1] = new MainPersons();
            this.Common = new ServiceApplication.SchemaClasses.Log.Common();
            this.Common.Media = new Media();
            this.Common.ImageOrganizer = new ImageOrganizerCommon();
            // The lists start empty rather than null. ClearData, GetOperation and the Add calls in
            // the Set methods use them without null checks, so any list assigned through the
            // public setters must not be null either.
            this._stampsList = new List<Stamp>();
            this._operationList = new List<OperationExtension>();
            this._targetList = new List<string>();
            this._ioInfoList = new List<IoInfo>();
            this._personInfoList = new List<ServiceApplication.SchemaClasses.Log.Person>();
            this._editPeriodList = new List<EditPeriod>();
        }

        /// <summary>
        /// 情報を初期化
        /// 基底クラス(MarketLog)のClearDataが呼ばれてはいけないコードなので上書き
        /// </summary>
        public void ClearData()
        {
            // 操作情報
            foreach (OperationExtension operationInfo in this._operationList)
            {
                // Each operation's action list is emptied in place before the operation list is
                // cleared. An OperationExtension that a caller still holds from GetOperation
                // therefore also ends up with an empty ActionList.
                operationInfo.ClearData();
            }
            this._operationList.Clear();

            // 利用スタンプ情報
            this._stampsList.Clear();

            // 登場人物
            this._targetList.Clear();

            // io情報
            this._ioInfoList.Clear();

            // 人物情報
            this._personInfoList.Clear();

            // 作成時間
            this._editPeriodList.Clear();

            // Common
            this.Common.country = string.Empty;
            // Scalar Common values go back to zero, false or empty string. The array fields Images
            // and Targets become null rather than empty arrays, so code reading them after a clear
            // must allow for null.
            this.Common.type = 0;
            this.Common.Media.Images = null;
            this.Common.Media.NonDateTimeOriginalImageNum = 0;
            this.Common.Media.ReadImageNum = 0;
            this.Common.Media.TargetImageNum = 0;
            this.Common.Media.Targets = null;
            this.Common.Media.UseDetail = false;

            this.Common.Media.FaceImageNum = 0;
            this.Common.Media.NonFaceImageNum = 0;

            // These two arrays are separate from _ioInfoList and _personInfoList, which are
            // cleared above, and are reset to null here.
            this.Common.ImageOrganizer.AnalysisImages = null;
            this.Common.ImageOrganizer.PersonDetectResults = null;

            // Service
            this.Service.ID = string.Empty;
            // Only field values are reset in the Service part. The nested Hardware, Account, Order
            // and Product objects built by the constructor stay in place, so the same instances
            // are reused after a clear.
            this.Service.Hardware.CPU = string.Empty;
            this.Service.Hardware.OS = string.Empty;

            this.Service.Hardware.TotalPhysicalMemory = 0;
            this.Service.Hardware.Drives = null;

            this.Service.Account.Administrator = false;
            this.Service.Account.Uac = false;

            // The existing Software entries are kept and only their fields are blanked. The array
            // length set in the constructor (one entry) therefore survives a clear.
            if (this.Service.Softwares != null)
            {
                foreach (Software software in this.Service.Softwares)
                {
                    software.lastUpdate = DateTime.MinValue;
                    software.lastUpdateSpecified = false;
                    software.name = string.Empty;
                    software.version = string.Empty;
                }
            }

            this.Service.ImageOrganizer.AnalyzeImage.endTime = DateTime.MinValue;
            this.Service.ImageOrganizer.AnalyzeImage.startTime = DateTime.MinValue;
            this.Service.ImageOrganizer.AnalyzeImage.displyWaitingTime = 0;
            this.Service.ImageOrganizer.PersonClass.key1Num = 0;
            this.Service.ImageOrganizer.PersonClass.mainNum = 0;
            // Setting occasion back to empty on every slot re-arms SetPersonsInfo. After a clear,
            // the next call records a fresh "First" set of cluster ids.
            if (this.Service.ImageOrganizer.MainPersons != null)
            {
                foreach (MainPersons mainPerson in this.Service.ImageOrganizer.MainPersons)
                {
                    mainPerson.ClusterID = null;
                    mainPerson.occasion = string.Empty;
                }
            }

            if (this.Service.ImageOrganizer.PriorityPersons != null)
            {
                foreach (MainPersons priorityPerson in this.Service.ImageOrganizer.PriorityPersons)
                {
                    priorityPerson.ClusterID = null;
                    priorityPerson.occasion = string.Empty;
                }
            }

            // Order and Product values are reset in place. The CreationPeriod, Front titles and
            // PageNum objects allocated by the constructor remain for the next run.
            this.Service.Order.Account = string.Empty;
            this.Service.Order.DateTime = DateTime.MinValue;
            this.Service.Order.OrderNumber = string.Empty;
            this.Service.Order.BookID = 0;
            this.Service.Order.Cancel = 0;

            this.Service.Product.CreationPeriod.end = DateTime.MinValue;
            this.Service.Product.CreationPeriod.start = DateTime.MinValue;

            this.Service.Product.Front.SubTitle.@string = string.Empty;
            this.Service.Product.Front.SubTitle.useFixedSentence = false;
            this.Service.Product.Front.Title.@string = string.Empty;
            this.Service.Product.Front.Title.useFixedSentence = false;

            this.Service.Product.PageNum.firstTime = 0;
            this.Service.Product.PageNum.lastTime = 0;

            this.Service.Product.UseImageNum = 0;
            this.Service.Product.Size = string.Empty;

            // Pages becomes null because SetPageInfo builds the page array only while Pages is
            // null. Without this, the next SetPageInfo after a clear would skip building and keep
            // the old pages.
            this.Service.Product.Middle.Pages = null;
            this.Service.Product.Middle.Stamps = null;
        }

        /// <summary>
        /// 操作情報を取得する
        /// </summary>
        /// <param name="screenID">取得対象の画面ID</param>
        public OperationExtension GetOperation(string screenID)
        {
            // The result is always a non-null operation for the screen: either an existing one or
            // a new one appended to _operationList.
            OperationExtension resultOperation = null;

            try
            {
                // Matching is by substring, not by equality. If "TopMenu" is already stored, a
                // lookup for "Top" returns it. If no screen contains the id, or more than one does
                // (for example "Edit" and "EditPage" both contain "Edit"), Single throws
                // InvalidOperationException and the catch below appends a new operation.
                resultOperation = this._operationList.Single(x => x.screen.Contains(screenID));
            }
            catch (ArgumentNullException)
            {
                // string.Contains throws ArgumentNullException when screenID is null and at least
                // one operation exists. That case is handled like "no match", so an operation
                // whose screen is null is appended.
                resultOperation = new OperationExtension();
                resultOperation.screen = screenID;
                this._operationList.Add(resultOperation);
            }
            catch (InvalidOperationException)
            {
                // An empty list also lands here, because Single on an empty sequence throws
                // InvalidOperationException without running the predicate. The first lookup for
                // any screen therefore creates its operation.
                resultOperation = new OperationExtension();
                resultOperation.screen = screenID;
                this._operationList.Add(resultOperation);
            }

            return resultOperation;
        }

        /// <summary>
        /// 指定された操作情報のアクションリスト情報を取得する
        /// 　ログ様式.XLS「ボタン押下」操作のみ、additional(ボタン名）が一致するものを取得する
        /// </summary>
        /// <param name="InputOperation">操作情報</param>
        /// <param name="actionName">アクション名称</param>
        /// <param name="addInfoName">追加情報</param>
        private ServiceApplication.SchemaClasses.Log.Action GetAction(OperationExtension InputOperation, string actionName, string addInfoName)
        {
            // Returns an existing or newly appended Action from the given operation. Because the
            // caller then changes its count, which entry is matched decides which counter moves.
            ServiceApplication.SchemaClasses.Log.Action resultAction = null;

            try
            {
                if (actionName != "ButtonPush")
                {
                    // For every action name except "ButtonPush", the match is a substring of the
                    // action name. Several different buttons can then share one entry for a
                    // non-button action.
                    resultAction = InputOperation.ActionList.Single(x => x.name.Contains(actionName));
                }
                else
                {
                    // For "ButtonPush", the match is a substring of additionalInformation (the
                    // button name), checked across all actions whatever their name. Each button
                    // gets its own counter.
                    resultAction = InputOperation.ActionList.Single(x => x.additionalInformation.Contains(addInfoName));
                }
                // After a match, additionalInformation is overwritten with the requested text. If
                // a stored action has "OKButton" and the lookup is for "OK", Contains matches and
                // the entry's text becomes "OK".
                resultAction.additionalInformation = addInfoName;
            }
            catch (ArgumentNullException)
            {
                resultAction = new ServiceApplication.SchemaClasses.Log.Action();
                resultAction.name = actionName;
                resultAction.additionalInformation = addInfoName;
                InputOperation.ActionList.Add(resultAction);
            }
            catch (InvalidOperationException)
            {
                // No match and several matches both create a new Action with the given name and
                // text. It is appended to the operation's ActionList, whose number then starts
                // from its initial value.
                resultAction = new ServiceApplication.SchemaClasses.Log.Action();
                resultAction.name = actionName;
                resultAction.additionalInformation = addInfoName;
                InputOperation.ActionList.Add(resultAction);

            }

            return resultAction;
        }

        /// <summary>
        /// 操作情報のアクションリストの要素数を加算する
        /// </summary>
        /// <param name="screenID">対象画面ID</param>
        /// <param name="actionName">アクション名</param>
        /// <param name="additionalInformation">追加情報</param>
        public void IncrementActionList(string screenID, string actionName, string additionalInformation)
        {
            // The lookup creates the operation and the action if they are missing, so a first call
            // for a new screen or action both registers it and counts it.
            OperationExtension InputOperation = this.GetOperation(screenID);
            ServiceApplication.SchemaClasses.Log.Action action = this.GetAction(InputOperation, actionName, additionalInformation);
            // Adds one to the stored count of the matched action. Repeated calls for the same
            // screen, action and button accumulate on that one entry.
            action.number += 1;
        }

        /// <summary>
        /// 操作情報のアクションリストの名前,追加情報をもとに、
        /// 回数を設定して上書きする
        /// </summary>
        /// <param name="screenID">対象画面ID</param>
        /// <param name="actionName">アクション名</param>
        /// <param name="additionalInformation">追加情報</param>
        /// <param name="updateNumber">更新する回数</param>
        public void UpdateActionList(string screenID, string actionName, string additionalInformation, uint updateNumber)
        {
            // Uses the same find-or-create path as IncrementActionList, but replaces the count
            // with updateNumber instead of adding to it.
            OperationExtension InputOperation = this.GetOperation(screenID);
            ServiceApplication.SchemaClasses.Log.Action action = this.GetAction(InputOperation, actionName, additionalInformation);
            action.number = updateNumber;
        }

        /// <summary>
        /// 人物情報(初回分)を初期化
        /// </summary>
        public void ClearPersonsInfoFirst()
        {
            // Resets only slot 0 of each array, leaving slot 1 alone. It requires both arrays to
            // hold at least one entry, which the constructor provides. The empty occasion lets the
            // next SetPersonsInfo record again.
            this.Service.ImageOrganizer.MainPersons[0].occasion = string.Empty;
            this.Service.ImageOrganizer.MainPersons[0].ClusterID = null;
            this.Service.ImageOrganizer.PriorityPersons[0].occasion = string.Empty;
            this.Service.ImageOrganizer.PriorityPersons[0].ClusterID = null;
        }

        /// <summary>
        /// 人物情報 クラスタID設定
        /// </summary>
        public void SetPersonsInfo()
        {
            // Fills slot 0 of MainPersons and PriorityPersons with cluster ids, once per reset.
            try
            {
                List<Person> mainPerson = null;
                List<Person> priorityPerson = null;
                mainPerson = new List<Person>();
                priorityPerson = new List<Person>();

                // People are collected only when AllowPersonalizedLayout is true. When it is
                // false, both lists stay empty, the ClusterID arrays are left as they were, and
                // occasion is still set to "First", which blocks later calls until a reset.
                if (CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout)
                {
                    var personInfo = ServiceApp.Common.Controller.ControllerContainer.Instance().PersonController.GetDisplayPersonList(CommonData.GetInstance().PersonSummary);
                    foreach (var person in personInfo)
                    {
                        // Main people go to the main list. Priority1 and Priority2 people both go
                        // to the priority list, and other classes are ignored. For example,
                        // classes [Main, Priority1, Other, Priority2] give one main id and two
                        // priority ids, in the order the controller returned them.
                        if (person.Class == PersonClass.Main)
                        {
                            mainPerson.Add(person);
                        }

                        if (person.Class == PersonClass.Priority1 || person.Class == PersonClass.Priority2)
                        {
                            priorityPerson.Add(person);
                        }
                    }
                }

                // Only the first call after a reset writes. Once occasion is "First", later calls
                // leave the recorded ids unchanged even if the person list has changed.
                if (this.Service.ImageOrganizer.MainPersons[0].occasion == string.Empty)
                {
                    if (mainPerson.Count() > 0)
                    {
                        this.Service.ImageOrganizer.MainPersons[0].ClusterID = new int[mainPerson.Count()];
                        int mainPersonNum = 0;
                        foreach (var person in mainPerson)
                        {
                            // The cluster id is cast to int for the schema field. Array positions
                            // follow the order of the filtered list.
                            this.Service.ImageOrganizer.MainPersons[0].ClusterID[mainPersonNum] = (int)person.PersonCluster.clusterId;
                            mainPersonNum++;
                        }
                    }
                    this.Service.ImageOrganizer.MainPersons[0].occasion = "First";
                }

                if (this.Service.ImageOrganizer.PriorityPersons[0].occasion == string.Empty)
                {
                    if (priorityPerson.Count() > 0)
                    {
                        this.Service.ImageOrganizer.PriorityPersons[0].ClusterID = new int[priorityPerson.Count()];
                        int priorityPersonNum = 0;
                        foreach (var person in priorityPerson)
                        {
                            this.Service.ImageOrganizer.PriorityPersons[0].ClusterID[priorityPersonNum] = (int)person.PersonCluster.clusterId;
                            priorityPersonNum++;
                        }
                    }
                    this.Service.ImageOrganizer.PriorityPersons[0].occasion = "First";
                }

            }
            catch (Exception)
            {
                // Any exception, for example from the controller or a person without a cluster,
                // resets both slot 0 entries. This discards even a main set that was already
                // written, so the next call starts over.
                this.Service.ImageOrganizer.MainPersons[0].ClusterID = null;
                this.Service.ImageOrganizer.MainPersons[0].occasion = string.Empty;
                this.Service.ImageOrganizer.PriorityPersons[0].ClusterID = null;
                this.Service.ImageOrganizer.PriorityPersons[0].occasion = string.Empty;
            }
        }

        /// <summary>
        /// 顔認識性能評価に利用、顔があった場合のカウントなしの場合のカウントを取得し登録
        /// 決定ページ時に登録
        /// </summary>
        public void SetFaceImageNumInfo()
        {
            try
            {
                // Every image in the shared image list is counted exactly once, so faceNum plus
                // nonFaceNum equals the list length. For face counts 2, 0, 1, 0, 0 the result is 2
                // face images and 3 non-face images.
                uint faceNum = 0;
                uint nonFaceNum = 0;

                foreach (var image in CommonData.GetInstance().ImageDataList.List)
                {
                    if (image.FaceCount > 0)
                    {
                        faceNum++;
                    }
                    else
                    {
                        nonFaceNum++;
                    }
                }

                this.Common.Media.FaceImageNum = faceNum;
                this.Common.Media.NonFaceImageNum = nonFaceNum;
            }
            catch (Exception)
            {
                // If reading the image list fails, both counts are set to zero rather than left at
                // earlier values.
                this.Common.Media.FaceImageNum = 0;
                this.Common.Media.NonFaceImageNum = 0;
            }
        }

        /// <summary>
        /// ページ情報(ログ様式.XLS「〇〇__仕様部_v01」に記載の出力先)
        /// </summary>
        public void SetPageInfo()
        {
            // Only Middle pages are taken. They are sorted ascending by PageInstanceId on the
            // FindAll copy, so PageBase keeps its own order.
            List<Page> pages = CommonData.GetInstance().PhotoBook.PageBase.FindAll(p => p.Type == PageType.Middle);
            pages.Sort((Page a, Page b) => { return (int)(a.PageInstanceId - b.PageInstanceId); });
            // ログ作成タイミングが2回あるため、初回のみ作成
            if (this.Service.Product.Middle.Pages == null)
            {
                // The array is sized to the number of middle pages. pageNo is the page's position
                // in the sorted order, starting at 0, and is used both as the page's No and as the
                // GroupIndex that selects its candidate images below.
                this.Service.Product.Middle.Pages = new ServiceApplication.SchemaClasses.Log.Page[pages.Count()];          
                int pageNo = 0;
                foreach (var page in pages)
                {
                    this.Service.Product.Middle.Pages[pageNo] = new ServiceApplication.SchemaClasses.Log.Page();
                    this.Service.Product.Middle.Pages[pageNo].No = pageNo;

                    List<Frame> image_frames = page.FrameList.FindAll(p => p.Type == FrameType.Image);
                    // LayoutImages and MainImages each get two slots. Only slot 0 is filled here,
                    // with occasion "First", and slot 1 is left as a new empty object.
                    this.Service.Product.Middle.Pages[pageNo].LayoutImages = new LayoutImages[2];
                    LayoutImages layoutImages = this.Service.Product.Middle.Pages[pageNo].LayoutImages[0] = new LayoutImages();
                    this.Service.Product.Middle.Pages[pageNo].LayoutImages[1] = new LayoutImages();
                    layoutImages.occasion = "First";
                    layoutImages.image = new string[image_frames.Count()];
                    int imageNo = 0;
                    foreach (var image_frame in image_frames)
                    {
                        // Only the file name part of the original path is logged, since
                        // Path.GetFileName drops the directory. Names appear in the page's frame
                        // order.
                        layoutImages.image[imageNo] = System.IO.Path.GetFileName(image_frame.ImageData.MetaData.OriginalFileName);
                        imageNo++;
                    }

                    this.Service.Product.Middle.Pages[pageNo].MainImages = new LayoutImages[2];
                    LayoutImages mainLayoutImages = this.Service.Product.Middle.Pages[pageNo].MainImages[0] = new LayoutImages();
                    this.Service.Product.Middle.Pages[pageNo].MainImages[1] = new LayoutImages();
                    mainLayoutImages.occasion = "First";

                    // Main images are the image frames with Level equal to 1, so they are a subset
                    // of the layout images listed above.
                    List<Frame> main_image_frames = image_frames.FindAll(p => p.Level == 1);
                    mainLayoutImages.image = new string[main_image_frames.Count()];
                    int mainImageNo = 0;
                    foreach (var main_image_frame in main_image_frames)
                    {
                        mainLayoutImages.image[mainImageNo] = System.IO.Path.GetFileName(main_image_frame.ImageData.MetaData.OriginalFileName);
                        mainImageNo++;
                    }

                    // Candidates for page n are the images whose GroupIndex equals n and which are
                    // not selected. For the page at sorted position 2, these are unselected images
                    // with GroupIndex 2.
                    List<ImageData> allSelectedImageList = CommonData.GetInstance().ImageDataList.List.FindAll(p => p.GroupIndex == pageNo);
                    List<ImageData> filterdImageList = allSelectedImageList.FindAll(p => p.IsSelected == false);
                    string[] selectCandidateImages = this.Service.Product.Middle.Pages[pageNo].CanditateImages = new string[filterdImageList.Count];
                    int selectCandidateImageNo = 0;
                    foreach (var filterdData in filterdImageList)
                    {
                        selectCandidateImages[selectCandidateImageNo] = System.IO.Path.GetFileName(filterdData.MetaData.OriginalFileName);
                        selectCandidateImageNo++;
                    }

                    // Comments come from text frames whose edited text is not the empty string,
                    // kept in frame order.
                    List<Frame> comment_frames = page.FrameList.FindAll(p => p.Type == FrameType.Text).FindAll(p => p.TextData.EditData.Text != string.Empty);
                    string[] comments = this.Service.Product.Middle.Pages[pageNo].Comments = new string[comment_frames.Count()];
                    int commentNo = 0;
                    foreach (var comment_frame in comment_frames)
                    {
                        comments[commentNo] = comment_frame.TextData.EditData.Text;
                        commentNo++;
                    }

                    pageNo++;
                }
            }
        }

        /// <summary>
        /// ioResultログ情報を設定
        /// </summary>
        /// <param name="imageId">画像id</param>
        /// <param name="analysisInfo">解析結果格納構造体</param>
        /// <param name="fileName">ファイル名</param>
        public void SetAnalysisResultInfo(uint imageId, ServiceApplication.Wrapper.ImageLib.AIPIO_SingleAnalysisResult analysisInfo, string fileName)
        {
            try
            {
                // Each call builds one IoInfo record and appends it. Every score is copied along
                // with its Specified flag set to true.
                IoInfo analysisImages = new IoInfo();
                analysisImages.ImageId = imageId;
                AnalysisImage analysisImageInfo = analysisImages.AnalysisImageInfo = new AnalysisImage();
                analysisImageInfo.FileName = fileName;
                analysisImageInfo.Score = analysisInfo.score;
                analysisImageInfo.ScoreSpecified = true;
                analysisImageInfo.blurScore = analysisInfo.blurScore;
                analysisImageInfo.blurScoreSpecified = true;
                analysisImageInfo.ExposureScore = analysisInfo.exposureScore;
                analysisImageInfo.ExposureScoreSpecified = true;
                analysisImageInfo.SaturationScore = analysisInfo.saturationScore;
                analysisImageInfo.SaturationScoreSpecified = true;
                analysisImageInfo.FaceScore = analysisInfo.faceScore;
                analysisImageInfo.FaceScoreSpecified = true;
                analysisImageInfo.SmileScore = analysisInfo.smileScore;
                analysisImageInfo.SmileScoreSpecified = true;
                analysisImageInfo.OpenEyesScore = analysisInfo.openEyesScore;
                analysisImageInfo.OpenEyesScoreSpecified = true;
                analysisImageInfo.FaceCount = analysisInfo.faceCount;
                analysisImageInfo.FaceCountSpecified = true;

                if (analysisImageInfo.FaceCount > 0)
                {
                    // The Faces array is sized by faceCount, and entries 0 to faceCount-1 are read
                    // from analysisInfo.faces. If that array is shorter, the exception is caught,
                    // and because the Add comes last, nothing is added for this image.
                    analysisImageInfo.Faces = new Face[analysisImageInfo.FaceCount];
                    for (uint faceInfoNum = 0; faceInfoNum < analysisImageInfo.FaceCount; ++faceInfoNum)
                    {
                        Face faceInfo = analysisImageInfo.Faces[faceInfoNum] = new Face();
                        faceInfo.serialNumber = analysisInfo.faces[faceInfoNum].serialNumber;
                        faceInfo.angleInplane = analysisInfo.faces[faceInfoNum].angleInplane;
                        faceInfo.angleOutplane = analysisInfo.faces[faceInfoNum].angleOutplane;
                        faceInfo.FaceCenterX = analysisInfo.faces[faceInfoNum].faceCenter.x;
                        faceInfo.FaceCenterY = analysisInfo.faces[faceInfoNum].faceCenter.y;
                    }
                }

                // Orientation is cast to int for the schema field. It is set whether or not the
                // image has faces.
                analysisImageInfo.Orientation = (int)analysisInfo.orientation;
                analysisImageInfo.OrientationSpecified = true;

                // The record is appended only after all fields are filled. A failure anywhere
                // above therefore leaves _ioInfoList unchanged.
                this._ioInfoList.Add(analysisImages);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// ioResult評価結果
        /// </summary>
        /// <param name="imageId">画像id</param>
        /// <param name="evalutionInfo">評価結果格納構造体</param>
        public void SetEvalutionResultInfo(uint imageId, ServiceApplication.Wrapper.ImageLib.AIPIO_EvaluationResult evalutionInfo)
        {
            try
            {
                // Finds the record added by SetAnalysisResultInfo for this image id. Image ids
                // must be unique in the list: with zero or several matches Single throws, and the
                // catch leaves the log unchanged. Any earlier EvaluationResult on the record is
                // replaced.
                IoInfo analysisImages = this._ioInfoList.Single(p => p.ImageId == imageId);
                analysisImages.AnalysisImageInfo.EvaluationResult = new EvaluationResult();
                analysisImages.AnalysisImageInfo.EvaluationResult.GroupID = evalutionInfo.similarGroupId;
                analysisImages.AnalysisImageInfo.EvaluationResult.EventID = evalutionInfo.eventGroupId;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ioPersonDetectResult
        /// </summary>
        /// <param name="person">人物情報</param>
        public void SetPersonDetectInfo(Person person)
        {
            try
            {
                // Builds one schema person record from a detected person and appends it to
                // _personInfoList.
                ServiceApplication.SchemaClasses.Log.Person personInfo = new ServiceApplication.SchemaClasses.Log.Person();
                personInfo.ClusterID = (int)person.PersonCluster.clusterId;
                string rank = string.Empty;
                // Maps class to rank: Main gives "MAIN", Priority1 and Priority2 give "PRIORITY",
                // and Other gives "OTHER". Unclustered and any class not listed keep the empty
                // string.
                switch (person.Class)
                {
                    case PersonClass.Main:
                        rank = "MAIN";
                        break;
                    case PersonClass.Priority1:
                    case PersonClass.Priority2:
                        rank = "PRIORITY";
                        break;
                    case PersonClass.Other:
                        rank = "OTHER";
                        break;
                    case PersonClass.Unclustered:
                        rank = string.Empty;
                        break;
                    default:
                        break;
                }

                personInfo.ClusterRank = rank;

                // One ClusterFace is created per face of the cluster, in enumeration order, with
                // importanceRank cast to uint.
                personInfo.ClusterFaces = new ClusterFace[person.PersonCluster.PersonClusterFace.Count()];
                int num = 0;
                foreach (var face in person.PersonCluster.PersonClusterFace)
                {
                    ClusterFace faceInfo = personInfo.ClusterFaces[num] = new ClusterFace();
                    faceInfo.importanceRank = (uint)face.importanceRank;
                    faceInfo.serialNumber = face.serialNumber;
                    num++;
                }
                // The record is appended only after all faces are copied. If the person has no
                // cluster or copying fails, nothing is added.
                this._personInfoList.Add(personInfo);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 編集期間情報を設定
        /// </summary>
        public void IncrementEditPeriodList()
        {
            // Each call appends a new period whose start is the current local time. The end of the
            // period is not set here.
            EditPeriod editPeriod = new EditPeriod();
            editPeriod.start = DateTime.Now;
            this._editPeriodList.Add(editPeriod);
        }

        /// <summary>
        /// ログ様式.XLS「〇〇__仕様部_v01」に記載の「ioResult」
        /// </summary>
        public class IoInfo
        {
            /// <summary>
            /// 画像ID
            /// </summary>
            private uint _imageIdField;

            /// <summary>
            /// 画像解析情報
            /// </summary>
            private AnalysisImage _analysisImageInfoField;

            /// <summary>
            /// 画像IDにのみ使用する為追加
            /// </summary>
            public uint ImageId
            {
                get
                {
                    return this._imageIdField;
                }
                // ImageId is the key SetEvalutionResultInfo uses to find this record, so changing
                // it after creation redirects later evaluation results or makes them miss.
                set
                {
                    this._imageIdField = value;
                }
            }

            /// <summary>
            /// 画像解析情報
            /// </summary>
            public AnalysisImage AnalysisImageInfo
            {
                get
                {
                    return this._analysisImageInfoField;
                }
                set
                {
                    this._analysisImageInfoField = value;
                }
            }
        }
    }

    /// <summary>
    /// 操作情報
    /// </summary>
    public class OperationExtension : ServiceApplication.SchemaClasses.Log.Operation
    {
        /// <summary>
        /// アクション情報
        /// </summary>
        private List<ServiceApplication.SchemaClasses.Log.Action> _actionList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OperationExtension()
            : base()
        {
            // The action list starts empty rather than null, so GetAction can add to it directly
            // on the first lookup.
            this._actionList = new List<ServiceApplication.SchemaClasses.Log.Action>();
        }

        /// <summary>
        /// アクションリスト
        /// </summary>
        public List<ServiceApplication.SchemaClasses.Log.Action> ActionList
        {
            get
            {
                return this._actionList;
            }
            set
            {
                this._actionList = value;
            }
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public void ClearData()
        {
            // Empties the list in place, so any reference obtained earlier through ActionList sees
            // it emptied too.
            this._actionList.Clear();
        }
    }
}
