/*
 * Loads a tree of XML template files under the install path into product, category, template,
 * design and page objects, and answers queries over the loaded pages. Initialize must run first,
 * because every reader builds paths from the language and install path it stores. Read walks the
 * tree in this order: ReadServiceInfo finds products, ReadCategoryInfo walks category folders, and
 * ReadSubCategoryInfo builds each Template. Within a template, designs are read before pages,
 * because ReadPageFile looks up each text frame's font design in them. Attribute values all pass
 * through GetAttrValueCore, and millimetre lengths become pixels at the product's resolution. Most
 * readers log a failure and rethrow it as a fatal ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using AlroBex.Utility;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Helper;
using AlroBex.Core;

namespace ServiceApp.Common.Controller
{
    using Template = ServiceApp.Common.Data.Template;
    using BindingDirection = ServiceApp.Common.Data.BindingDirection;
    /// <summary>
    /// Holds the language and install path that Initialize captures. Every XML reader below
    /// combines them into folder paths, so Read and ReadServiceInfo depend on Initialize having
    /// run.
    /// </summary>
    public class TemplateController
    {
        private const string _photoBookLayoutFolderName = "PhotoBookLayout";
        /// <summary>
        /// Joined after the photo book folder in GetAppLayoutFolderName. Together they form the
        /// layout root under the install path, whose subfolders are scanned as products.
        /// </summary>
        private const string _yaLayoutFolderName = "YearAlbum";
        private const string _templateFolderName = "Template";
        private const string _serviceInfoFileName = "ServiceInfo.xml";
        private const string _categoryInfoFileName = "CategoryInfo.xml";
        private const string _subCategoryInfoFileName = "SubCategoryInfo.xml";
        private const string _autoLayoutFolderName = "AutoLayout";
        private const string _frontFrameFolderName= "FrontFrame";
        private const string _middleFrameFolderName = "MiddleFrame";
        /// <summary>
        /// Directory.GetFiles pattern in which each ? stands for up to one character, so
        /// Binding001.xml matches. Only the first match in GetFiles order is read as the category's
        /// binding.
        /// </summary>
        private const string _bindingFileSearchPattern = "Binding???.xml";
        /// <summary>
        /// Same wildcard rules as the binding pattern. Unlike bindings, every matching file in a
        /// category folder is read as a cover design.
        /// </summary>
        private const string _coverFileSearchPattern = "CoverDesign???.xml";
        
        /// <summary>
        /// Keys into AlroBex.Core.StringTable for the default text of title, subtitle and spine
        /// frames.
        /// </summary>
        private const int KEY_DEFAULT_TITLE          = 2;
        private const int KEY_DEFAULT_SUBTITLE       = 3;
        private const int KEY_DEFAULT_SPINETITLE     = 5;

        /// <summary>
        /// Name of the per-language subfolder that holds localized buttons, sample images, confirm
        /// images and keyboard images. Both Read overloads throw when it is null or empty.
        /// </summary>
        private string _languageID;
        /// <summary>
        /// Root against which GetAppLayoutDir resolves the relative layout folder name.
        /// </summary>
        private string _installPath;
        private int _helperId;
        public int HelperId
        {
            get { return this._helperId; }
            set { this._helperId = value; }
        }

        /// <summary>
        /// Copies the language and install path out of the init data. Call this before any Read,
        /// because both fields start out null and all template paths derive from them.
        /// </summary>
        public virtual void Initialize(CommonData controllerInitializeData)
        {
            this._languageID = controllerInitializeData.BootData.LanguageID;
            this._installPath = controllerInitializeData.Config.InstallPath;
        }

        /// <summary>
        /// For an install path C:\App this gives C:\App\PhotoBookLayout\YearAlbum. A subclass that
        /// overrides GetAppLayoutFolderName moves the whole scanned tree.
        /// </summary>
        public string GetAppLayoutDir()
        {
            return Path.Combine(_installPath, GetAppLayoutFolderName);
        }

        /// <summary>
        /// 全サービスのカテゴリ情報を読み込み、返します。
        /// </summary>
        /// <param name="isCalendarOnly"></param>
        /// <returns></returns>
        public List<TemplateList> Read(bool isCalendarOnly)
        {
            // Without a language, the localized paths cannot be built. This check turns that case
            // into an early, explicit error instead of a failure deep in a reader.
            if (string.IsNullOrEmpty(_languageID))
            {
                throw new NullReferenceException("_languageID is null.(Not set Bootdata)");
            }
            
            // 対象となるプロダクトを検索
            var productList = ReadServiceInfo();
            // The first check rejects a layout root with no readable product folders.
            ThrowExceptionIfProductNotExists(productList);
            if (isCalendarOnly)
            {
                productList.RemoveAll(product => product.IsCalendar == false);
            }
            // The second check rejects the case where products exist but the calendar filter
            // removed all of them.
            ThrowExceptionIfProductNotExists(productList);

            // プロダクトごとにカテゴリ情報を読み込む
            List<TemplateList> allCategoryTemplateList = new List<TemplateList>();
            // Each product yields one TemplateList per category folder. This overload fills only
            // category fields and the binding, so the lists it returns carry no templates or
            // covers.
            foreach (var productData in productList)
            {
                //1つのサービスの全カテゴリのテンプレートリストを取得
                var templateLists = ReadAllCategoryInfo(productData);

                foreach (var templateList in templateLists)
                {
                    // Back-links each list to its product. Code holding only a TemplateList can
                    // then reach ServiceDir, Resolution and the product flags.
                    templateList.ProductData = productData;
                }

                allCategoryTemplateList.AddRange(templateLists);
            }

            return allCategoryTemplateList;
        }

        /// <summary>
        /// Shared by both Read overloads. The message names the service info file because
        /// ReadServiceInfo adds a product only when its ServiceInfo.xml was found and parsed.
        /// </summary>
        private void ThrowExceptionIfProductNotExists(List<ProductData> productList)
        {
            if (productList.Count == 0)
            {
                throw new ServiceAppException(Errorlevel.Fatal,
                    ErrorCode.Template, "ServiceInfo file not found.");
            }
        }
        
        /// <summary>
        /// Lists the category folders of one product as TemplateLists, in GetDirectories order. A
        /// missing service folder is only logged, and the scan then proceeds with the Template
        /// subfolder path.
        /// </summary>
        private List<TemplateList> ReadAllCategoryInfo(ProductData productData)
        {
            var serviceDir = productData.ServiceDir;
            if (!Directory.Exists(serviceDir))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Warn, $"Service directory not found. ({serviceDir})");
            }

            var templateDir = Path.Combine(serviceDir, _templateFolderName);

            var categoryDirs = Directory.GetDirectories(templateDir);
            var templateListList = new List<TemplateList>(categoryDirs.Length);
            foreach (var c in categoryDirs)
            {
                var templateList = new TemplateList();

                // A category folder without CategoryInfo.xml still contributes a TemplateList with
                // no fields set, because the core reader only logs that case and returns.
                var categoryInfoFilePath = Path.Combine(c, _categoryInfoFileName);
                ReadOnlyCategoryInfoCore(categoryInfoFilePath, templateList);
                
                templateListList.Add(templateList);
            }

            return templateListList;
        }

        /// <summary>
        /// Same parsing as ReadCategoryInfoCore up to and including the binding. It has no category
        /// id filter and no sub-category pass, so TemplateDataList is left as the caller created
        /// it.
        /// </summary>
        private void ReadOnlyCategoryInfoCore(string categoryInfoFilePath, TemplateList templateList)
        {
            try
            {
                if (!File.Exists(categoryInfoFilePath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, $"CategoryFile not found. ({categoryInfoFilePath})");
                    return;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read CategoryFile [{categoryInfoFilePath}]");
                var xmlDoc = ReadXmlFile(categoryInfoFilePath);
                // The root name check is ordinal and case sensitive, so a root named Category is
                // rejected. The ArgumentException is wrapped by the catch below as a fatal
                // template error naming this file.
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "category"))
                {
                    string msg = $"invalid category root element (filePath=[{categoryInfoFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }
                
                var categoryNode = xmlDoc.DocumentElement;
                // Required attribute: GetAttrValueCore throws when id is missing or empty. The
                // null default is never returned.
                var categoryId = GetAttrStringValue(categoryNode, "id", false, null);
                
                templateList.Id = categoryId;
                templateList.CategoryName = GetAttrStringValue(categoryNode, "name", false, null);
                // Both flags are required as well, because allowEmpty is false. A value must parse
                // with bool.TryParse, so true or false in any letter case is accepted and 1 or yes
                // throws.
                templateList.ConnectedFrontMiddle = GetAttrBoolValue(categoryNode, "connectedFrontMiddle", false, false);
                templateList.CopyrightFlag = GetAttrBoolValue(categoryNode, "copyrightFlag", false, false);

                // The information element is optional, and its version attribute may be empty.
                // Only a non-empty version changes the logged message.
                var infoElm = categoryNode.SelectSingleNode("./information");
                string vfMsg = "Template version information not found";
                string vfVersion = string.Empty;
                if (infoElm != null)
                {
                    vfVersion = GetAttrStringValue(infoElm, "version", true, null);
                    if (!string.IsNullOrEmpty(vfVersion))
                    {
                        vfMsg = $"Category Template version : {vfVersion}";
                    }
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Info, vfMsg);

                var currentDir = Path.GetDirectoryName(categoryInfoFilePath);
                // Localized images sit in a subfolder named after the language. For example,
                // Template\Cat01\button.png would be looked up as
                // Template\Cat01\<languageID>\button.png.
                var localeDir = Path.Combine(currentDir, this._languageID);
                
                var buttonElm = categoryNode.SelectSingleNode("./categoryButton");
                if (buttonElm == null)
                {
                    var msg = "categoryButton element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + categoryNode.OuterXml);
                    throw new ArgumentException(msg);
                }
                // Both button images are required. GetAttrFilePathValue resolves them against the
                // locale folder and makes them absolute.
                templateList.CategoryButtonFilePath = GetAttrFilePathValue(buttonElm, "normal", false, null, localeDir);
                templateList.CategoryPressedButtonFilePath = GetAttrFilePathValue(buttonElm, "push", false, null, localeDir);

                var cslcElm = categoryNode.SelectSingleNode("./calendarSelectImage");
                if (cslcElm != null)
                {
                    // The calendar select image is optional at both levels: the element may be
                    // missing and its file attribute may be empty, which leaves the path null.
                    templateList.CalendarSelectImageFilePath = GetAttrFilePathValue(cslcElm, "file", true, null, localeDir);
                }

                var listElm = categoryNode.SelectSingleNode("./categorySampleImage");
                if (listElm == null)
                {
                    var msg = "categorySampleImage element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + categoryNode.OuterXml);
                    throw new ArgumentException(msg);
                }
                // Resolves to the same folder as localeDir. The sample image file itself may be
                // empty, but the element is required.
                var listDir = Path.Combine(currentDir, this._languageID);
                templateList.CategorySampleImageFilePath = GetAttrFilePathValue(listElm, "file", true, null, listDir);
                
                //----------------------------------------------------
                //# binding
                //----------------------------------------------------
                var findedFiles = Directory.GetFiles(currentDir, _bindingFileSearchPattern);
                if (findedFiles.Length == 0)
                {
                    string msg = "binding file not found in category directory. : " + currentDir;
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new FileNotFoundException(msg);
                }

                templateList.Binding = ReadBindigFile(findedFiles[0]);
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"CategoryInfo read error. ({categoryInfoFilePath})");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"CategoryInfo read error.({categoryInfoFilePath})";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Full load. For each product it builds one TemplateList, with templates, covers and
        /// binding from the category whose id equals categoryXmlId, or from every category when the
        /// id is null or empty. Each list is appended to the caller's templateListList.
        /// </summary>
        public void Read(List<TemplateList> templateListList, string categoryXmlId)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);

            try
            {
                if (string.IsNullOrEmpty(this._languageID))
                {
                    throw new NullReferenceException("_languageID is null.(Not set Bootdata)");
                }

                // init ServiceApp
                var productList = ReadServiceInfo();
                if (productList.Count == 0)
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, "ServiceInfo file not found.");
                }
                for (int i = 0; i < productList.Count; ++i)
                {
                    var templateList = new TemplateList();
                    var productData = productList[i];

                    // A new TemplateList gets an empty template collection here, so that
                    // ReadCategoryInfoCore can append to it.
                    if (templateList.TemplateDataList == null)
                    {
                        templateList.TemplateDataList = new List<Template>();
                    }
                    else
                    {
                        templateList.TemplateDataList.Clear();
                    }

                    templateList.ProductData = productData;

                    // Each product now points to a one-element list holding this TemplateList. Any
                    // list attached by an earlier Read call is replaced.
                    productData.TemplateList = new List<TemplateList>(1);
                    productData.TemplateList.Add(templateList);

                    // Fills category fields, binding, templates and covers. All of them come from
                    // the categories whose id passes the filter, except covers, which are read
                    // from every category folder.
                    ReadCategoryInfo(templateList, categoryXmlId);

                    // The default selection is the first template in load order.
                    // SelectTemplateBySetting can later reorder the templates and move the
                    // selection.
                    if (templateList.TemplateDataList.Count > 0)
                    {
                        templateList.SelectedTemplate = templateList.TemplateDataList[0];
                    }
                    else
                    {
                        templateList.SelectedTemplate = null; //ここでNullセットしておかないとインデックスが１つしかない場合に、前のテンプレでSAがインスタンスされていた場合に不正な画像になる。
                    }

                    templateListList.Add(templateList);

                    // Marks square image frames using each page's auto-layout file. The file is
                    // found from AutoLayoutFolderPath, which ReadSubCategoryInfo set while reading
                    // pages, so this must follow ReadCategoryInfo.
                    ReadSquareFrame(templateList);
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "Template file read error.");
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw ex;
            }
            catch (System.Exception ex)
            {
                string msg = "Template info file read error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Replaces pageListDst with the pages of the given type whose count of modifiable image
        /// frames equals framenum. For example, framenum 2 keeps a Middle page with two editable
        /// image frames, whatever text or stamp frames it also holds. ToList runs the query at
        /// once, so later changes to pageListSrc do not reach the result.
        /// </summary>
        public void FindPage(List<Page> pageListSrc, ref List<Page> pageListDst, PageType type, int framenum)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            try
            {
                pageListDst = (from x in pageListSrc
                               where x.Type == type
                               where x.FrameList.Count(y => (y.Type == FrameType.Image) && y.Modifiable) == framenum
                               select x).ToList();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to find page.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Sorts Middle pages that have exactly one modifiable image frame by that frame's shape.
        /// Equal height and width count as square, a taller frame as vertical, and anything else as
        /// horizontal; for example a frame 300 wide and 400 high goes to destVertical. All three
        /// out lists are replaced by new lists.
        /// </summary>
        public void GetSingleImageFrameMiddlePage(Template template, ref List<Page> destSquare, ref List<Page> destVertical, ref List<Page> destHorizon)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);

                List<Page> singleFramePages = new List<Page>();
                // Goes through the shared container instance, so whichever TemplateController the
                // container holds performs the search.
                ControllerContainer.Instance().TemplateController.FindPage(template.PageList, ref singleFramePages, PageType.Middle, 1);
                destSquare = new List<Page>();
                destVertical = new List<Page>();
                destHorizon = new List<Page>();
                foreach (Page p in singleFramePages)
                {
                    // FindPage has already kept only pages with exactly one modifiable image
                    // frame, so this finds that one frame.
                    Frame f = p.FrameList.SingleOrDefault(x => x.Type == FrameType.Image && x.Modifiable);
                    if (f.FrameRect.Height == f.FrameRect.Width)
                    {
                        destSquare.Add(p);
                    }
                    else if (f.FrameRect.Height > f.FrameRect.Width)
                    {
                        destVertical.Add(p);
                    }
                    else
                    {
                        destHorizon.Add(p);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }

        }

        /// <summary>
        /// Appends the Front pages in PageList order. frontList is created only when it is null, so
        /// an existing list keeps its entries and any duplicates.
        /// </summary>
        public void GetFrontList(Template template, ref List<Page> frontList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                if (frontList == null)
                {
                    frontList = new List<Page>();
                }
                foreach (Page page in template.PageList)
                {
                    if (page.Type == PageType.Front)
                    {
                        frontList.Add(page);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string msg = "Failed to get page list.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Picks the page to switch to when an image frame is added or deleted. It first follows
        /// the page's autoSelect link for the orientation: RectType.Normal uses the horizon link,
        /// anything else the vertical one. It then falls back to the first page of the same type
        /// that has one more or one fewer modifiable image frame. The result is null when neither
        /// search finds a page.
        /// </summary>
        public Page FindNextPage(Template template, Page curPage, RectType rectType , TransitionType type)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);

            Page nextPage = null;

            try
            {
                GetImageFrame(curPage);

                List<Page> list = template.PageList;

                switch (type)
                {
                    case TransitionType.Delete:
                        if (rectType == RectType.Normal)
                        {
                            // Link paths and page FilePath values were both made absolute by
                            // GetAttrFilePathValue, so plain string equality compares like with
                            // like. A null link matches no loaded page.
                            nextPage = list.SingleOrDefault(x => x.FilePath == curPage.DelHorizonFilePath);
                        }
                        else
                        {
                            nextPage = list.SingleOrDefault(x => x.FilePath == curPage.DelVerticalFilePath);
                        }
                        break;
                    case TransitionType.Add:
                        if (rectType == RectType.Normal)
                        {
                            nextPage = list.SingleOrDefault(x => x.FilePath == curPage.AddHorizonFilePath);
                        }
                        else
                        {
                            nextPage = list.SingleOrDefault(x => x.FilePath == curPage.AddVerticalFilePath);
                        }
                        break;
                    default:
                        string msg = "Invalid case.";
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg);
                }

                if (nextPage == null)
                {
                    // Counts every Image-typed frame of the current page. For example, a page with
                    // three image frames searches for pages with four on Add and with two on
                    // Delete.
                    int num = curPage.FrameList.Count(x => x.Type == FrameType.Image);
                    if (type == TransitionType.Add)
                    {
                        num += 1;
                    }
                    else
                    {
                        num -= 1;
                    }
                    List<Page> l = new List<Page>();
                    FindPage(list, ref l, curPage.Type, num);
                    // A page with one image frame that is being deleted searches for zero image
                    // frames. When no page of that type has the target count, the result stays
                    // null.
                    if (l.Count() != 0)
                    {
                        nextPage = l[0];
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
            return nextPage;
        }

        /// <summary>
        /// Counts frames whose Type is Image. Frames that were read as non-modifiable were retyped
        /// to Calendar or DesignParts at load, so they are not counted.
        /// </summary>
        public int GetImageFrame(Page page)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);

            int imageNum = 0;

            try
            {
                foreach (Frame frame in page.FrameList)
                {
                    if (frame.Type == FrameType.Image)
                    {
                        imageNum += 1;
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }

            return imageNum;
        }

        /// <summary>
        /// Returns the first page whose AutoLayoutFilePath equals the argument in an ordinal,
        /// case-sensitive comparison, or null. Pages without an auto-layout path are skipped.
        /// </summary>
        public Page GetPageList(List<Page> pageList, string autoLayoutFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                Page page;

                foreach (Page temp in pageList)
                {
                    //ページの自動レイアウトが一致するページを返す
                    if (temp.AutoLayoutFilePath != null && temp.AutoLayoutFilePath.Equals(autoLayoutFilePath))
                    {
                        page = temp;
                        return page;
                    }
                }

                page = null;
                return page;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string msg = "Failed to get page.";
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Unlike GetPageList, this matches FilePath ignoring case, ordinally. The first match
        /// wins, and the result is null when none matches.
        /// </summary>
        public Page FindLayoutPage(List<Page> pageList, string layoutPageFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);

            try
            {
                var list = pageList;
                var page = list.FirstOrDefault(page_ => string.Compare(page_.FilePath, layoutPageFilePath, StringComparison.OrdinalIgnoreCase) == 0);
                return page;
            }
            catch (System.Exception ex)
            {
                string msg = "Failed to find layout page.";
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Gathers font designs from every page design and from each one's repeat designs, keeping
        /// only those whose Name and IsRepeatDesign match targetPageDesign when one is given. It
        /// then returns the first whose page type, spine width and text type fit the page.
        /// Top-level designs are gathered before their repeat designs, so a top-level match wins.
        /// For example, a Front page with TypeOption 12 and TextType.Title matches only a font
        /// design read from a front element with spineWidth 12.
        /// </summary>
        public FontDesign FindFontDesign(Page page, TextType textType, Design design, PageDesign targetPageDesign)
        {
            var pageDesignList = design.PageDesignList;

            if (pageDesignList == null)
            {
                return null;
            }

            var fontDesignList = new List<FontDesign>();
            foreach (var pageDesign in pageDesignList)
            {
                var tmpFontDesignList = pageDesign.FontDesignList;
                if (tmpFontDesignList != null)
                {
                    // A null targetPageDesign accepts every page design. ReadPageFile passes null
                    // at load time, so frames then take the first fitting font design of the whole
                    // design.
                    if (targetPageDesign == null || 
                        (string.Equals(pageDesign.Name, targetPageDesign.Name) && pageDesign.IsRepeatDesign == targetPageDesign.IsRepeatDesign))
                    {
                        fontDesignList.AddRange(tmpFontDesignList);
                    }
                }
                var rpdl = pageDesign.RepeatPageDesignList;
                if (rpdl != null)
                {
                    foreach(var rpd in rpdl)
                    {
                        if (targetPageDesign == null ||
                            (string.Equals(rpd.Name, targetPageDesign.Name) && rpd.IsRepeatDesign == targetPageDesign.IsRepeatDesign))
                        {
                            if (rpd.FontDesignList != null)
                            {
                                fontDesignList.AddRange(rpd.FontDesignList);
                            }
                        }
                    }
                }
            }

            // FontDesign.SpineWidth is copied from FrontSpineWidth, which is 0 except for Front
            // designs, and Page.TypeOption is 0 except for Front pages. For all other page types
            // the spine test therefore compares 0 with 0.
            var result = fontDesignList.FirstOrDefault(fd => 
            (fd != null && fd.PageType == page.Type && fd.SpineWidth == page.TypeOption && fd.TextType == textType));
         
            return result;
        }

        /// <summary>
        /// Re-applies font designs to every text frame of the page except comments, for example
        /// after the design changes. A frame with no matching font design is logged and left as it
        /// was. A null page or design, or a text frame without text or edit data, ends in a fatal
        /// ServiceAppException from the catch.
        /// </summary>
        public void ChangeFontDesign(Page page, Design design, PageDesign targetPageDesign)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                if (page == null) throw new NullReferenceException("page");
                if (design == null) throw new NullReferenceException("design");
                if (page.FrameList == null) return;
                foreach (var frame in page.FrameList)
                {
                    if (frame.Type == FrameType.Text && frame.TextData.Type != TextType.Comment)
                    {
                        var textData = frame.TextData;
                        if(textData == null) throw new NullReferenceException("textData");
                        var editData = textData.EditData;
                        if (editData == null) throw new NullReferenceException("editData");
                        
                        var fontDesign = this.FindFontDesign(page, textData.Type, design, targetPageDesign);
                        if (fontDesign == null)
                        {
                            string info = string.Format("FontDesign not found. TextType[{0}] Page[{1}] Design[{2}]", textData.Type, page.FilePath, design.FilePath);
                            LogWriterCS.Instance.WriteLog(LogLevel.Error, info);
                            continue;
                        }
                        // The text controller applies the font design to the frame; this method
                        // only chooses which font design to use.
                        ControllerContainer.Instance().TextController.ChangeFontDesign(frame, fontDesign);
                    }
                }
            }
            catch (System.Exception ex)
            {
                const string msg = "Failed to change font design in page.";
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Chooses the cover preview for the book's design. It first looks for the preview whose
        /// DesignId equals the design's Id, then falls back to the single generic preview whose
        /// DesignId is empty. A book without a cover design yields null.
        /// </summary>
        public CoverPreview SelectCoverPreview(PhotoBook photoBook)
        {
            const string msg = "Failed to select cover preview.";
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);

                if (photoBook.CoverDesign == null) return null;

                if (photoBook.Design == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "Design/CoverDesign is null");
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
                }

#pragma warning disable IDE0200 // 不要なラムダ式の角かっこを削除します
                CoverPreview preview = null;
                // SingleOrDefault throws InvalidOperationException when two previews name the same
                // design. Single throws unless exactly one generic preview exists. Both cases
                // reach the general catch and become a fatal template error.
                preview = photoBook.CoverDesign.CoverPreview.SingleOrDefault(x => x.DesignId == photoBook.Design.Id);
                if (preview == null)
                {                
                    // ReadCoverDesignFile stores a missing designId as an empty string, which is
                    // what this generic fallback matches.
                    preview = photoBook.CoverDesign.CoverPreview.Single(x => string.IsNullOrEmpty(x.DesignId));
                    if (preview == null)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
                    }                
                }

                return preview;
#pragma warning restore IDE0200 // 不要なラムダ式の角かっこを削除します
                
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                var message = string.Format("[Design.Name: {0}] [Design.Id]", photoBook.Design.Name, photoBook.Design.Id);
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Returns text frames of the requested type from the template's copy of the page (see
        /// FindFrames), not from the page passed in. The result is a lazy sequence, so the type
        /// test runs only when the caller enumerates it, after this try block has finished.
        /// </summary>
        public IEnumerable<Frame> FindTextFrames(Template template, Page page, TextType textType)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                return this.FindFrames(template, page, frame => frame.Type == FrameType.Text && frame.TextData != null && frame.TextData.Type == textType);
            }
            catch (System.Exception ex)
            {
                const string msg = "Failed to find text frame.";
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }

        /// <summary>
        /// Same lookup as FindTextFrames, keeping stamp frames. It is lazy in the same way.
        /// </summary>
        public IEnumerable<Frame> FindStampFrames(Template template, Page page)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                return this.FindFrames(template, page, frame => frame.Type == FrameType.Stamp);
            }
            catch (System.Exception ex)
            {
                const string msg = "Failed to find stamp frame.";
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }
        
        /// <summary>
        /// Maps a page to its template counterpart. Among the template pages with the same Type and
        /// TypeOption, it takes the one with the same file path ignoring case, or otherwise the
        /// first of them. It throws ArgumentException when the template has no page of that type
        /// and option. For example, a Front page with TypeOption 12 whose file is not in the
        /// template still maps to the template's first Front page with TypeOption 12.
        /// </summary>
        private IEnumerable<Frame> FindFrames(Template template, Page page, Func<Frame, bool> checkTargetFrame)
        {
            if (template.PageList == null) throw new NullReferenceException("template.PageList");            
            if (page == null) throw new NullReferenceException("page");
            // Where is lazy, so Any, FirstOrDefault and First below each scan PageList again.
            var samePageTypePages = template.PageList.Where(pg => pg.Type == page.Type && pg.TypeOption == page.TypeOption);
            if (!samePageTypePages.Any()) throw new ArgumentException(string.Format("page type({0}) not found in template.", page.Type));
            
            var targetPage = samePageTypePages.FirstOrDefault(pg => string.Equals(pg.FilePath, page.FilePath, StringComparison.OrdinalIgnoreCase));
            if (targetPage == null) targetPage = samePageTypePages.First();

            if (targetPage.FrameList == null) throw new NullReferenceException("template.PageList.FrameList");
            return targetPage.FrameList.Where(fr => checkTargetFrame(fr));
        }

        /// <summary>
        /// Reorders the designs in each template, then the templates themselves, then the covers,
        /// following the id lists in the category config. Entries the config does not name keep
        /// their relative order after the named ones. Templates left with no designs are dropped,
        /// and the first template is selected when the current selection is gone. It throws when no
        /// template remains.
        /// </summary>
        public void SelectTemplateBySetting(TemplateList templateList, ConfigCategory configCategory)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                if (templateList == null) throw new NullReferenceException("templateList");
                
                string [] designVisible = configCategory.DesignVisible;
                string [] MiddleDesignVisible = configCategory.VisibleMiddlePageDesigns;

                //template中のdesignやcover designの並び順を制御
                foreach (Template template in templateList.TemplateDataList)
                {
                    List<Design> designList = template.DesignList;
                    if (designList.Count == 0)
                    {
                        continue;
                    }
                    // setting.xmlに指定したID順に並び替え
                    if (MiddleDesignVisible != null && MiddleDesignVisible.Length > 0)
                    {
                        // Each design gets a rank: its index in the config list when named there,
                        // otherwise the list length plus its current index. For example, config
                        // [B, A] over designs [A, C, B] ranks A 1, C 2+1=3 and B 0, so the order
                        // becomes B, A, C.
                        var designOrderDic = designList
                            .ToDictionary(design => design, design => MiddleDesignVisible.Contains(design.Name) ?
                            Array.IndexOf(MiddleDesignVisible, design.Name) :
                            MiddleDesignVisible.Length + designList.IndexOf(design));
                        // Ranks are small non-negative ints, so their difference has the sign Sort
                        // needs. With distinct names in the config the ranks are distinct, so the
                        // unstable List.Sort still gives one fixed order.
                        designList.Sort((x, y) => designOrderDic[x] - designOrderDic[y]);
                    }
                    // This pass runs after the middle-design pass over the already reordered list.
                    // Where both config lists name designs, this one decides the final order.
                    if (designVisible != null && designVisible.Length > 0)
                    {
                        var designOrderDic = designList
                            .ToDictionary(design => design, design => designVisible.Contains(design.Name) ?
                            Array.IndexOf(designVisible, design.Name) :
                            designVisible.Length + designList.IndexOf(design));
                        designList.Sort((x, y) => designOrderDic[x] - designOrderDic[y]);
                        
                    }
                }
                //configで全てのdesignが除外される場合は、そのテンプレートは除外。
                templateList.TemplateDataList.RemoveAll(tmp => tmp.DesignList.Count == 0);
                // Reached only when every template of the category has an empty design list.
                if (templateList.TemplateDataList.Count == 0)
                {
                    string msg = "All template removed.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, null);
                }
                // Templates are ranked by the name of their first design, which after the sorting
                // above is that template's highest-ranked design.
                if (designVisible != null && designVisible.Length > 0 && templateList.TemplateDataList.Count > 1)
                {
                    var tempOrderDic = templateList.TemplateDataList.
                        ToDictionary(template => template, template => designVisible.Contains(template.DesignList[0].Name) ? 
                        Array.IndexOf(designVisible, template.DesignList[0].Name) :
                        designVisible.Length + templateList.TemplateDataList.IndexOf(template));
                    templateList.TemplateDataList.Sort((x, y) => tempOrderDic[x] - tempOrderDic[y]);
                }
                Template selectedTemplate = templateList.SelectedTemplate;
                // Compares by reference. A selection that was never set, or that was removed
                // above, falls back to the first template.
                if (selectedTemplate == null || !templateList.TemplateDataList.Contains(selectedTemplate))
                {
                    //SelectedTemplateが取得できなかったとき、もしくはSelectedTemplateがテンプレートーリストにないとき
                    //Selectはテンプレートリストの先頭テンプレートに設定する
                    templateList.SelectedTemplate = templateList.TemplateDataList[0];
                }

                List<CoverDesign> coverList = templateList.CoverDesignList;
                if (coverList != null && coverList.Count > 0)
                {
                    string [] coverHide = configCategory.CoverHide;
                    string [] coverVisible = configCategory.CoverVisible;
                    if (coverHide != null && coverHide.Length > 0)
                    {
                        // Hidden covers are matched by Id with ordinal comparison. Removal comes
                        // before ordering, so hidden covers never take a rank.
                        coverList.RemoveAll(cover => coverHide.Any(h_cover => string.Equals(h_cover, cover.Id)));
                    }
                    if (coverList.Count > 0)
                    {
                        if (coverVisible != null && coverVisible.Length > 0)
                        {
                            // Same ranking scheme as for designs, keyed by cover Id. For example,
                            // config [X] over covers [Y, X] gives X 0 and Y 1+0=1, so X moves
                            // first.
                            var coverOrderDic = coverList
                                    .ToDictionary(cover => cover, cover => coverVisible.Contains(cover.Id) ? 
                                    Array.IndexOf(coverVisible, cover.Id):
                                    coverVisible.Length + coverList.IndexOf(cover));
                            coverList.Sort((x, y) => coverOrderDic[x] - coverOrderDic[y]);
                        }
                    }
                }
            }
            catch (ServiceAppException svEx)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, svEx.ToString());
                throw svEx;
            }
            catch (System.Exception ex)
            {
                const string msg = "template select error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }
        /// <summary>
        /// Returns a filtered copy and leaves template.DesignList unchanged. A design is dropped
        /// when its Name appears in either hide list, compared ordinally. For example, DesignHide
        /// [A] and HiddenMiddlePageDesigns [C] over [A, B, C] return [B].
        /// </summary>
        public List<Design> SelectDesignsBySetting(Template template, ConfigCategory configCategory)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            List<Design> newDesignList = new List<Design>(template.DesignList);
            try
            {
                string [] designHide = configCategory.DesignHide;
                if (designHide != null && designHide.Length > 0)
                {
                    newDesignList.RemoveAll(design => designHide.Any(h_design => string.Equals(h_design, design.Name)));
                }
                string [] middleDesignHide = configCategory.HiddenMiddlePageDesigns;
                if (middleDesignHide != null && middleDesignHide.Length > 0)
                {
                    newDesignList.RemoveAll(design => middleDesignHide.Any(h_design => string.Equals(h_design, design.Name)));
                }
            }
            catch(ServiceAppException svEx)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, svEx.ToString());
                throw svEx;
            }
            catch (System.Exception ex)
            {
                const string msg = "template select error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
            return newDesignList;
        }

        /// <summary>
        /// Builds the layout-change choices for a page type and image counts.
        /// ImageHelper.CreateLayoutChangeList receives the type, both counts and the selected
        /// template's auto-layout folder, and returns file paths. Each path is matched to the page
        /// that names it. Middle pages yield a choice built from the page itself; other types take
        /// the page's own entry from its layoutChange list. Negative counts or a null file list
        /// return null, and unmatched files or entries are skipped with an Info log.
        /// </summary>
        public List<LayoutChange> CreateLayoutChangeList(
            PageType type,
            int horizonNum,
            int verticalNum,
            List<Page> pageList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);

            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("horizonNum: {0}", horizonNum));
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("verticalNum: {0}", verticalNum));
                if (horizonNum < 0 || verticalNum < 0) return null;

                // The folder comes from the template selected in the CommonData singleton, not
                // from pageList. The two are expected to belong to the same template, or no page
                // will match.
                string autoLayoutFolderPath = CommonData.GetInstance().TemplateList.SelectedTemplate.AutoLayoutFolderPath;
                string[] autoLalyoutFiles = ImageHelper.CreateLayoutChangeList(type, horizonNum, verticalNum, autoLayoutFolderPath);
                if (autoLalyoutFiles == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, "File list is null.");
                    return null;
                }

#pragma warning disable IDE0200 // 不要なラムダ式の角かっこを削除します
                var exactList = new List<LayoutChange>();
                for (int i = 0; i < autoLalyoutFiles.Length; ++i)
                {
                    // Equals is ordinal and case sensitive, so the helper's paths have to match
                    // the absolute paths that GetAttrFilePathValue stored in AutoLayoutFilePath.
                    // SingleOrDefault throws when two pages share one path, and the catch turns
                    // that into a fatal system error.
                    var page = pageList.SingleOrDefault(x => !string.IsNullOrEmpty(x.AutoLayoutFilePath) && x.AutoLayoutFilePath.Equals(autoLalyoutFiles[i]));
                    if (page == null)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Page is not found. [{0}]", autoLalyoutFiles[i]));
                        continue;
                    }
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Autolayout file path [{0}], Page file path [{1}]", autoLalyoutFiles[i], page.FilePath));

                    if (type == PageType.Middle)
                    {
                        // A Middle choice is built from the page's own path and icon instead of
                        // its layoutChange entries.
                        var change = new LayoutChange();
                        change.FilePath = page.FilePath;
                        change.ButtonFilePath = page.Icon;
                        exactList.Add(change);
                    }
                    else
                    {
                        var controllerList = page.LayoutCangeList;
                        if (controllerList == null || controllerList.Count == 0)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.Info, "LayoutChange list is null/zero.");
                            continue;
                        }
                        
                        // Picks the layoutChange entry that points back at the page itself, so its
                        // button image becomes the choice's image.
                        var target = controllerList.SingleOrDefault(x => x.FilePath.Equals(page.FilePath));
                        if (target == null)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.Info, "Target is not found.");
                            continue;
                        }
                        exactList.Add(target);
                    }
                }
#pragma warning restore IDE0200 // 不要なラムダ式の角かっこを削除します
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Layout list count(Exact orientation): [{0}]", exactList.Count));
                return exactList;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }

        }

        /// <summary>
        /// Resolves decoration file names of DesignParts frames to absolute paths. The folder is
        /// the DecorationPath of the first page design that has the page's type and a non-empty
        /// path. Other page types, pages without such frames and designs without a decoration path
        /// are left unchanged. ReadPageFile calls this with a null book.
        /// </summary>
        public void UpdateUnmodifiableImageFilePath(PhotoBook book, Page page, Design design)
        {
            try
            {
                if (page == null) throw new NullReferenceException("page");
                if (design == null) throw new NullReferenceException("design");

                //表紙・中面・タイトル・奥付以外は絶対パスを取得しない
                if (!(page.Type == PageType.Front
                    || page.Type == PageType.Middle
                    || page.Type == PageType.Title
                    || page.Type == PageType.Colophon))
                {
                    return;
                }

                //フレームはデザイン部品の場合のみ
                var unmodifiableFrames = page.FrameList.Where(frame => frame.Type == FrameType.DesignParts
                                                                        && !String.IsNullOrEmpty(frame.UnmodifiableImageFileName));
                // Only DesignParts frames that name a decoration file are processed; ending here
                // skips the page design search.
                if (!unmodifiableFrames.Any())
                {
                    return;
                }
                
                string decorationFilePath = null;  // 装飾素材ディレクトリパス
                if (design.PageDesignList.Count > 0)
                {
                    foreach (PageDesign pageDesign in design.PageDesignList)
                    {
                        if (page.Type == pageDesign.Type &&                //同じページタイプのみ
                            pageDesign.DecorationPath != null &&
                            !"".Equals(pageDesign.DecorationPath))
                        {
                            decorationFilePath = pageDesign.DecorationPath;
                            break;
                        }
                    }
                }
                // A null or empty path means no page design of this type has a decoration folder,
                // so the frames keep their bare file names.
                if ("".Equals(decorationFilePath) || decorationFilePath == null)
                {
                    return;
                }
                foreach (Frame frame in unmodifiableFrames)
                {
                    // For example, DecorationPath C:\T\deco and file name leaf.png give
                    // C:\T\deco\leaf.png. GetFullPath also removes any .. segments.
                    frame.UnmodifiableImageFilePath = Path.GetFullPath(
                        Path.Combine(decorationFilePath, frame.UnmodifiableImageFileName));
                    // The preview file is optional, so its path is set only when a preview name
                    // exists.
                    if (!String.IsNullOrEmpty(frame.UnmodifiablePreviewImageFileName))
                    {
                        frame.UnmodifiablePreviewImageFilePath = Path.GetFullPath(
                        Path.Combine(decorationFilePath, frame.UnmodifiablePreviewImageFileName));
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
            }
        }

        /// <summary>
        /// Relative path under the install path. Being virtual, a derived controller can point
        /// every reader at another layout tree. The separator is a backslash, so the combined path
        /// is Windows style.
        /// </summary>
        public virtual string GetAppLayoutFolderName
        {
            get
            {
                return _photoBookLayoutFolderName + "\\" + _yaLayoutFolderName;
            }
        }

        /// <summary>
        /// Scans the layout root built from the install path and the layout folder name.
        /// </summary>
        internal List<ProductData> ReadServiceInfo()
        {
            string dir = GetAppLayoutDir();
            return ReadServiceInfo(dir);
        }

        /// <summary>
        /// Treats each immediate subfolder of searchPath as one product. Folders without
        /// ServiceInfo.xml are skipped, but a malformed file throws and stops the whole scan. A
        /// missing search path gives an empty list, which both Read overloads treat as fatal.
        /// </summary>
        internal List<ProductData> ReadServiceInfo(string searchPath)
        {
            List<ProductData> result = new List<ProductData>();

            if (!Directory.Exists(searchPath))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Warn, $"Search directory not found. ({searchPath})");
                return result;
            }

            string[] dirs = Directory.GetDirectories(searchPath);
            foreach (string d in dirs)
            {
                var serviceFilePath = Path.Combine(d, _serviceInfoFileName);
                var productData = ReadServiceInfoCore(serviceFilePath);
                if (productData != null)
                {
                    result.Add(productData);
                    // ServiceDir is set on the same object that was just added, so the listed
                    // entry carries it as well.
                    productData.ServiceDir = d;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null only when the file is missing. A wrong root, a missing required attribute
        /// or an unparsable value becomes a fatal template error naming the file.
        /// </summary>
        private ProductData ReadServiceInfoCore(string serviceFilePath)
        {
            try
            {
                if (!File.Exists(serviceFilePath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, $"ServiceFile not found. ({serviceFilePath})");
                    return null;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read ServiceInfoFile [{serviceFilePath}]");
                
                var xmlDoc = ReadXmlFile(serviceFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "serviceInfo"))
                {
                    string msg = $"invalid serviceInfo root element (filePath=[{serviceFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var productData = new ProductData();
                productData.SizeInfo = new SizeInfo();
                
                var serviceInfoNode = xmlDoc.DocumentElement;
                productData.Id = GetAttrStringValue(serviceInfoNode, "id", false, null);
                productData.Name = GetAttrStringValue(serviceInfoNode, "name", false, null);
                productData.ServiceId = GetAttrStringValue(serviceInfoNode, "serviceId", false, null);
                productData.HelperId = GetAttrStringValue(serviceInfoNode, "helperId", false, null);
                // stepId is the only optional string here; an absent stepId leaves StepId null.
                productData.StepId = GetAttrStringValue(serviceInfoNode, "stepId", true, null);
                productData.SizeInfo.Name = GetAttrStringValue(serviceInfoNode, "sizeName", false, null);
                productData.SizeInfo.FcsName = GetAttrStringValue(serviceInfoNode, "fcsName", false, null);
                productData.PrinterName = GetAttrStringValue(serviceInfoNode, "printerName", false, null);
                // Required integer. It later feeds every MM2Pixel conversion of this product's
                // designs and pages.
                productData.Resolution = GetAttrIntValue(serviceInfoNode, "resolution", false, 0);
                // A percentage stored as a fraction: previewImageScale="25" gives 0.25. The
                // attribute is required, so the 50.0 default is never returned.
                productData.SizeInfo.PreviewImageScale = GetAttrDoubleValue(serviceInfoNode, "previewImageScale", false, 50.0) / 100.0;
                productData.IsMultiImageLayout = GetAttrBoolValue(serviceInfoNode, "isMultiImageLayout", false, false);
                productData.IsCalendar = GetAttrBoolValue(serviceInfoNode, "isCalendar", false, false);
                // The enum name is parsed ignoring case, so printSide="one" gives PrintSide.One.
                productData.PrintSide = GetAttrEnumValue(serviceInfoNode, "printSide", false, PrintSide.One, typeof(PrintSide));
                productData.IsTreatFrontForMiddle = GetAttrBoolValue(serviceInfoNode, "isTreatFrontForMiddle", false, false);
                productData.HasTitlePage = GetAttrBoolValue(serviceInfoNode, "hasTitlePage", false, false);
                productData.HasColophonPage = GetAttrBoolValue(serviceInfoNode, "hasColophonPage", false, false);

                return productData;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"ServiceInfo read error. ({serviceFilePath})");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"ServiceInfo read error.({serviceFilePath})";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Reads a stamp catalogue. Each child of categoryList becomes a StampCategory with its
        /// display name for the current language and its stamps. Stamp file paths resolve against
        /// the folder of this stamp file.
        /// </summary>
        private List<StampCategory> ReadStampInfoFile(string stampInfoFilePath)
        {
            try
            {
                if (!File.Exists(stampInfoFilePath))
                {
                    // Unlike service and category files, a missing stamp file is an error here.
                    // The catch below wraps the exception as a fatal template error.
                    throw new FileNotFoundException();
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read StampInfoFile [{stampInfoFilePath}]");

                var directoryPath = Path.GetDirectoryName(stampInfoFilePath);
                var resultList = new List<StampCategory>();

                var xmlDoc = ReadXmlFile(stampInfoFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "stampInfo"))
                {
                    string msg = $"invalid stampInfo root element (filePath=[{stampInfoFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var categoryNode = xmlDoc.DocumentElement.SelectSingleNode("./categoryList");
                if (categoryNode != null)
                {
                    // Every child node of categoryList is read as one category, in document order.
                    foreach (XmlNode cn in categoryNode)
                    {
                        var category = new StampCategory();
                        // Required integer id; the default 0 is never returned.
                        var id = GetAttrIntValue(cn, "id", false, 0);
                        category.Id = id;
                        category.Name = GetAttrStringValue(cn, "name", true, null);
                        category.IsSelectable = GetAttrBoolValue(cn, "isSelectable", true, false);
                        var displayNameListNode = cn.SelectSingleNode("./displayNameList");
                        if (displayNameListNode != null)
                        {
                            var displayNameNodeList = displayNameListNode.SelectNodes("./displayName");
                            if (displayNameNodeList.Count > 0)
                            {
                                foreach (XmlNode n in displayNameNodeList)
                                {
                                    var lang = GetAttrStringValue(n, "lang", true, null);
                                    // Takes the first displayName whose lang equals the current
                                    // language, compared ordinally. When none matches, DisplayName
                                    // keeps its default.
                                    if (string.Equals(lang, this._languageID))
                                    {
                                        category.DisplayName = GetAttrStringValue(n, "text", true, null);
                                        break;
                                    }
                                }
                            }
                        }

                        var stampDataList = new List<StampData>();
                        var xnl = cn.SelectNodes("./stampList/stamp");
                        if (xnl.Count > 0)
                        {
                            foreach (XmlNode stampXn in xnl)
                            {
                                var stampData = new StampData();
                                stampDataList.Add(stampData);

                                stampData.Name = GetAttrStringValue(stampXn, "name", false, null);
                                // Percentages become factors by dividing by 100.0, which avoids
                                // integer division. For example, zoomDefault 150 gives 1.5,
                                // zoomMin 10 gives 0.1 and zoomMax 500 gives 5.0. All four
                                // attributes are required, so the defaults are never returned.
                                stampData.ZoomValue = GetAttrIntValue(stampXn, "zoomDefault", false, 100) / 100.0;
                                stampData.ZoomMin = GetAttrIntValue(stampXn, "zoomMin", false, 10) / 100.0;
                                stampData.ZoomMax = GetAttrIntValue(stampXn, "zoomMax", false, 500) / 100.0;
                                stampData.ZoomStep = GetAttrIntValue(stampXn, "zoomStep", false, 10) / 100.0;
                                stampData.FilePath = GetAttrFilePathValue(stampXn, "file", false, null, directoryPath);
                                // The print path starts out equal to the display path.
                                stampData.FilePath4Print = stampData.FilePath;
                                stampData.Encryption = GetAttrEncryptionValue(stampXn);
                            }
                        }
                        category.StampDataList = stampDataList;
                        resultList.Add(category);
                    }
                }

                return resultList;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"StampInfo read error. ({stampInfoFilePath})");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"StampInfo read error.({stampInfoFilePath})";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Reads every category folder under the service's Template folder into the single
        /// templateList. ReadCategoryInfoCore ignores categories whose id does not match
        /// categoryXmlId. Cover files are read for every folder regardless of that filter, and each
        /// folder that has covers replaces CoverDesignList.
        /// </summary>
        internal void ReadCategoryInfo(TemplateList templateList, string categoryXmlId)
        {
            var serviceDir = templateList.ProductData.ServiceDir;
            if (!Directory.Exists(serviceDir))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Warn, $"Service directory not found. ({serviceDir})");
            }

            //ServiceフォルダのTemplate以下にあるCategoryInfoファイルのパスを取得する。
            var templateDir = Path.Combine(serviceDir, _templateFolderName);

            // Getting all category folders.
            var categoryDirs = Directory.GetDirectories(templateDir);
            foreach (var c in categoryDirs)
            {
                // Generating a path and reading XmlFile. (categoryInfo.xml)
                var categoryInfoFilePath = Path.Combine(c, _categoryInfoFileName);
                // When the file is missing or the id differs from the filter, this returns without
                // changing templateList.
                ReadCategoryInfoCore(categoryInfoFilePath, templateList, categoryXmlId);
                var coverFilePaths = Directory.GetFiles(c, _coverFileSearchPattern);

                //coverを読み込み
                if (coverFilePaths.Length > 0)
                {
                    var coverList = new List<CoverDesign>();
                    foreach (var cfp in coverFilePaths)
                    {
                        coverList.Add(ReadCoverDesignFile(cfp));
                    }
                    templateList.CoverDesignList = coverList;
                }
            }
        }

        /// <summary>
        /// Fills category fields, the binding and the templates of one category. Templates are
        /// appended, so when several categories are read into one list, their templates accumulate
        /// while each later category overwrites Id, name, flags, images and binding.
        /// </summary>
        private void ReadCategoryInfoCore(string categoryInfoFilePath, TemplateList templateList, string categoryXmlId)
        {
            try
            {
                if (!File.Exists(categoryInfoFilePath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, $"CategoryFile not found. ({categoryInfoFilePath})");
                    return;
                }
                var productData = templateList.ProductData;

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read CategoryFile [{categoryInfoFilePath}]");

                var xmlDoc = ReadXmlFile(categoryInfoFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "category"))
                {
                    string msg = $"invalid category root element (filePath=[{categoryInfoFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var categoryNode = xmlDoc.DocumentElement;
                var categoryId = GetAttrStringValue(categoryNode, "id", false, null);
                // The id comparison is ordinal and case sensitive, so filter CAT1 skips a file
                // whose id is cat1.
                if (!string.IsNullOrEmpty(categoryXmlId))
                {
                    if (!string.Equals(categoryId, categoryXmlId, StringComparison.Ordinal))
                    {
                        return;
                    }
                }
                
                templateList.Id = categoryId;
                templateList.CategoryName = GetAttrStringValue(categoryNode, "name", false, null);
                templateList.ConnectedFrontMiddle = GetAttrBoolValue(categoryNode, "connectedFrontMiddle", false, false);
                templateList.CopyrightFlag = GetAttrBoolValue(categoryNode, "copyrightFlag", false, false);

                var infoElm = categoryNode.SelectSingleNode("./information");
                string vfMsg = "Template version information not found";
                string vfVersion = string.Empty;
                if (infoElm != null)
                {
                    vfVersion = GetAttrStringValue(infoElm, "version", true, null);
                    if (!string.IsNullOrEmpty(vfVersion))
                    {
                        vfMsg = $"Category Template version : {vfVersion}";
                    }
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Info, vfMsg);

                var currentDir = Path.GetDirectoryName(categoryInfoFilePath);
                var localeDir = Path.Combine(currentDir, this._languageID);
                
                var buttonElm = categoryNode.SelectSingleNode("./categoryButton");
                if (buttonElm == null)
                {
                    var msg = "categoryButton element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + categoryNode.OuterXml);
                    throw new ArgumentException(msg);
                }
                templateList.CategoryButtonFilePath = GetAttrFilePathValue(buttonElm, "normal", false, null, localeDir);
                templateList.CategoryPressedButtonFilePath = GetAttrFilePathValue(buttonElm, "push", false, null, localeDir);

                var cslcElm = categoryNode.SelectSingleNode("./calendarSelectImage");
                if (cslcElm != null)
                {
                    templateList.CalendarSelectImageFilePath = GetAttrFilePathValue(cslcElm, "file", true, null, localeDir);
                }

                var listElm = categoryNode.SelectSingleNode("./categorySampleImage");
                if (listElm == null)
                {
                    var msg = "categorySampleImage element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + categoryNode.OuterXml);
                    throw new ArgumentException(msg);
                }
                var listDir = Path.Combine(currentDir, this._languageID);
                templateList.CategorySampleImageFilePath = GetAttrFilePathValue(listElm, "file", true, null, listDir);
                
                //----------------------------------------------------
                //# binding
                //----------------------------------------------------
                var findedFiles = Directory.GetFiles(currentDir, _bindingFileSearchPattern);
                if (findedFiles.Length == 0)
                {
                    string msg = "binding file not found in category directory. : " + currentDir;
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new FileNotFoundException(msg);
                }

                // The binding is read before the sub-categories, because every design copies
                // binding direction, type and receipt settings from it.
                templateList.Binding = ReadBindigFile(findedFiles[0]);
                
                //----------------------------------------------------
                //# sub category (Template)
                //----------------------------------------------------
                var subDirs = Directory.GetDirectories(currentDir);
                // Each subfolder holding SubCategoryInfo.xml becomes one Template. Subfolders
                // without one, such as the locale folder, return null and are skipped.
                foreach (var d in subDirs)
                {
                    var subCategoryInfoFilePath = Path.Combine(d, _subCategoryInfoFileName);
                    var template = ReadSubCategoryInfo(subCategoryInfoFilePath, productData, templateList.Binding);
                    if (template != null)
                    {
                        // Template.Name takes the category name, and Version takes the category's
                        // information version. The sub-category's own version is kept separately
                        // in SubCategoryVersion.
                        template.Name = templateList.CategoryName;
                        template.Version = vfVersion;
                        template.CategoryId = templateList.Id;
                        templateList.TemplateDataList.Add(template);
                    }
                }
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"CategoryInfo read error. ({categoryInfoFilePath})");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"CategoryInfo read error.({categoryInfoFilePath})";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Builds one Template from required names, ids and symbol, an optional month type, a
        /// required page limit, then all designs, then all pages. Designs come first because
        /// ReadPageFile looks up each text frame's font design in them. Returns null only when the
        /// file is missing.
        /// </summary>
        private Template ReadSubCategoryInfo(string subCategoryFilePath, ProductData serviceInfo, Binding binding)
        {
            try
            {
                if (!File.Exists(subCategoryFilePath))
                {
                    return null;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read SubCategoryFile [{subCategoryFilePath}]");

                var xmlDoc = ReadXmlFile(subCategoryFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "subCategory"))
                {
                    string msg = $"invalid subcCtegory root element (filePath=[{subCategoryFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var template = new Template();
                var currentDir = Path.GetDirectoryName(subCategoryFilePath);

                var scNode = xmlDoc.DocumentElement;
                template.SubCategoryName = GetAttrStringValue(scNode, "name", false, null);
                template.SubCategoryId = GetAttrStringValue(scNode, "id", false, null);
                template.LayoutId = GetAttrStringValue(scNode, "layoutId", false, null);
                template.Symbol = GetAttrStringValue(scNode, "symbol", false, null);
                // "one" gives 1 and "two" gives 2, compared ordinally, so "One" is not recognised.
                // Any other value, or none, leaves the template's default month type.
                var monthType = GetAttrStringValue(scNode, "calendarMonthType", true, string.Empty);
                if (string.Equals(monthType, "one", StringComparison.Ordinal))
                {
                    template.CalnedarMonthType = 1;
                }
                else if (string.Equals(monthType, "two", StringComparison.Ordinal))
                {
                    template.CalnedarMonthType = 2;
                }

                var vfInfoElm = scNode.SelectSingleNode("./information");
                string vfMsg = "Template version information not found";
                if (vfInfoElm != null)
                {
                    var version = GetAttrStringValue(vfInfoElm, "version", true, null);
                    if (!string.IsNullOrEmpty(version))
                    {
                        vfMsg = $"SubCategory Template version : {version}";
                        template.SubCategoryVersion = version;
                    }
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Info, vfMsg);

                var pageLimitElm = scNode.SelectSingleNode("./pageLimit");
                if (pageLimitElm == null)
                {
                    var msg = "pageLimit element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + scNode.OuterXml);
                    throw new ArgumentException(msg);
                }

                // Both limits are required integers, so the defaults 1 and 0 are never returned.
                template.PageLimitLow = GetAttrIntValue(pageLimitElm, "low", false, 1);
                template.PageLimitHigh = GetAttrIntValue(pageLimitElm, "high", false, 0);

                var designElements = scNode.SelectNodes("./designList/design");
                if (designElements.Count == 0)
                {
                    var msg = "design element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + scNode.OuterXml);
                    throw new ArgumentException(msg);
                }

                var designList = new List<Design>(designElements.Count);
                foreach (XmlNode designElm in designElements)
                {
                    // Design files resolve against the sub-category folder. Each design then takes
                    // the product's print side.
                    var designFilePath = GetAttrFilePathValue(designElm, "file", false, null, currentDir);
                    var design = ReadDesignFile(designFilePath, serviceInfo.Resolution, binding);
                    designList.Add(design);

                    design.Side = serviceInfo.PrintSide;
                }

                template.DesignList = designList;

                var pageElements = scNode.SelectNodes("./pageList/page");
                if (pageElements.Count == 0)
                {
                    var msg = "page element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + scNode.OuterXml);
                    throw new ArgumentException(msg);
                }

                string localeDir = Path.Combine(currentDir, this._languageID);

                var pageList = new List<Page>(pageElements.Count);
                foreach (XmlNode page in pageElements)
                {
                    // The page file may be empty. Such page elements are skipped instead of
                    // failing, but at least one page has to remain.
                    var pageFilePath = GetAttrFilePathValue(page, "file", true, null, currentDir);

                    if (string.IsNullOrEmpty(pageFilePath))
                        continue;

                    // id, autoLayout and icon are optional; a missing id gives 0, and the icon
                    // resolves against the locale folder.
                    var pageId = GetAttrIntValue(page, "id", true, 0);
                    var pageAutoLayoutFilePath = GetAttrFilePathValue(page, "autoLayout", true, null, currentDir);
                    var pageIcon = GetAttrFilePathValue(page, "icon", true, null, localeDir);

                    //XMLのデータを取得
                    var p = ReadPageFile(pageFilePath, serviceInfo.Resolution, designList);
                    p.PageId = pageId;
                    p.AutoLayoutFilePath = pageAutoLayoutFilePath;
                    p.Icon = pageIcon;

                    // The template's auto-layout folder is the folder of the first page that names
                    // an auto-layout file. For example, autoLayout="AutoLayout\M2.xml" under
                    // ...\Sub01 gives ...\Sub01\AutoLayout. CreateLayoutChangeList and
                    // ReadSquareFrame use this folder.
                    if (string.IsNullOrEmpty(template.AutoLayoutFolderPath) && !string.IsNullOrEmpty(pageAutoLayoutFilePath))
                    {
                        template.AutoLayoutFolderPath = Path.GetDirectoryName(pageAutoLayoutFilePath);
                    }

                    pageList.Add(p);
                }
                if (pageList.Count == 0)
                {
                    var msg = "valid page element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + scNode.OuterXml);
                    throw new ArgumentException(msg);
                }

                template.PageList = pageList;

                return template;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"SubCategoryInfo read error. filePath={subCategoryFilePath}");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"SubCategoryInfo read error. filePath={subCategoryFilePath}";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        // load cover information
        internal CoverDesign ReadCoverDesignFile(string coverDesignFilePath)
        {
            // Returns null with a warning when the file is missing. Everything else in the cover
            // definition, including at least one coverPreview with frontCover and backCover, is
            // required and otherwise becomes a fatal template error.
            try
            {
                if (!File.Exists(coverDesignFilePath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, $"CoverDesign file not found. ({coverDesignFilePath})");
                    return null;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read CoverDesignFile [{coverDesignFilePath}]");

                var xmlDoc = ReadXmlFile(coverDesignFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "coverDesign"))
                {
                    string msg = $"invalid subcCtegory root element (filePath=[{coverDesignFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var coverDesign = new CoverDesign();

                var currentDir = Path.GetDirectoryName(coverDesignFilePath);
                var scNode = xmlDoc.DocumentElement;
                coverDesign.Name = GetAttrStringValue(scNode, "name", false, null);
                coverDesign.Id = GetAttrStringValue(scNode, "id", false, null);
                coverDesign.LayoutId = GetAttrStringValue(scNode, "layoutId", false, null);
                // LabData is null when none of the four lab attributes is set.
                coverDesign.LabData = GetLabDataFromXmlNode(scNode);
                coverDesign.Material = GetAttrStringValue(scNode, "material", true, string.Empty);
                coverDesign.Softness = GetAttrIntValue(scNode, "softness", false, 0);
                // creationDate is required and must match the exact format in
                // GetAttrDateTimeValue, including a UTC offset, so the DateTime.Now default is
                // never returned.
                var createDateStr = GetAttrDateTimeValue(scNode, "creationDate", false, DateTime.Now);
                coverDesign.CreationDate = createDateStr;

                //確認画像パス
                var localDir = Path.Combine(currentDir, _languageID);
                // The confirm image and the three button images resolve against the locale folder;
                // the preview images further down resolve against the cover file's own folder.
                coverDesign.ConfirmImageFilePath = GetAttrFilePathValue(scNode, "confirmImageFile", false, null, localDir);

                coverDesign.Transparent = GetAttrIntValue(scNode, "transparent", false, 0);
                coverDesign.Spine = GetAttrIntValue(scNode, "spine", true, 0);
                coverDesign.DisplayName = ReadDisplayNames(scNode);
                var buttonElm = scNode.SelectSingleNode("./coverButton");
                if (buttonElm == null)
                {
                    var msg = "coverButton element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + scNode.OuterXml);
                    throw new ArgumentException(msg);
                }
                var buttonLocalDir = Path.Combine(currentDir, this._languageID);
                coverDesign.CoverButtonFilePath = GetAttrFilePathValue(buttonElm, "normal", false, null, buttonLocalDir);
                coverDesign.CoverPressedButtonFilePath = GetAttrFilePathValue(buttonElm, "push", false, null, buttonLocalDir);
                coverDesign.CoverDisableButtonFilePath = GetAttrFilePathValue(buttonElm, "disable", false, null, buttonLocalDir);
                
                //# cover preview list
                var previewListNode = scNode.SelectSingleNode("./coverPreviewList");
                // coverPreviewList is required. Without it, SelectNodes is called on null and the
                // resulting exception becomes a fatal template error.
                var previewNodeList = previewListNode.SelectNodes("./coverPreview");
                coverDesign.CoverPreview = new List<CoverPreview>();
                if (previewNodeList.Count < 1)
                {
                    var msg = "coverPreview element is not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + scNode.OuterXml);
                    throw new ArgumentException(msg);
                }
                foreach (XmlNode previewNode in previewNodeList)
                {
                    var coverPreview = new CoverPreview();

                    // A missing designId becomes an empty string, which marks the generic preview
                    // that SelectCoverPreview falls back to.
                    coverPreview.DesignId = GetAttrStringValue(previewNode, "designId", true, "");

                    var frontCoverElm = previewNode.SelectSingleNode("./frontCover");
                    if (frontCoverElm == null)
                    {
                        var msg = "frontCover element not found";
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + previewNode.OuterXml);
                        throw new ArgumentException(msg);
                    }
                    // All four preview images are required; the empty-string defaults are never
                    // returned.
                    coverPreview.FrontCoverFrontImagePath = GetAttrFilePathValue(frontCoverElm, "frontImage", false, "", currentDir);
                    coverPreview.FrontCoverBackImagePath = GetAttrFilePathValue(frontCoverElm, "backImage", false, "", currentDir);

                    var backCoverElm = previewNode.SelectSingleNode("./backCover");
                    if (backCoverElm == null)
                    {
                        var msg = "backCover element not found";
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + previewNode.OuterXml);
                        throw new ArgumentException(msg);
                    }
                    coverPreview.BackCoverFrontImagePath = GetAttrFilePathValue(backCoverElm, "frontImage", false, "", currentDir);
                    coverPreview.BackCoverBackImagePath = GetAttrFilePathValue(backCoverElm, "backImage", false, "", currentDir);
                    
                    coverDesign.CoverPreview.Add(coverPreview);
                }
                return coverDesign;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"CoverDesign read error. filePath={coverDesignFilePath}");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"CoverDesign read error. filePath={coverDesignFilePath}";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Reads the binding that every design of the category inherits. There is no existence
        /// check here; a missing file surfaces from ReadXmlFile as a fatal template error.
        /// </summary>
        internal Binding ReadBindigFile(string bindingFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read BindingFile [{bindingFilePath}]");

            try
            {
                var xmlDoc = ReadXmlFile(bindingFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "binding"))
                {
                    string msg = $"invalid binding root element (filePath=[{bindingFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var binding = new Binding();
                var currentDir = Path.GetDirectoryName(bindingFilePath);

                var bindingNode = xmlDoc.DocumentElement;
                binding.Name = GetAttrStringValue(bindingNode, "name", false, null);
                binding.Id = GetAttrStringValue(bindingNode, "id", false, null);
                // Required enums, parsed ignoring case; the Left and Ring defaults are never
                // returned.
                binding.Direction = GetAttrEnumValue(bindingNode, "direction", false, BindingDirection.Left,
                    typeof(BindingDirection));
                binding.Type = GetAttrEnumValue(bindingNode, "type", false, BindingType.Ring, typeof(BindingType));
                binding.ReceiptDirection = GetAttrStringValue(bindingNode, "receiptDirection", false, null);
                binding.ReceiptType = GetAttrStringValue(bindingNode, "receiptType", false, null);
                var createDate = GetAttrDateTimeValue(bindingNode, "creationDate", false, DateTime.Now);
                binding.CreationDate = createDate;

                //確認画像
                var localDir = Path.Combine(currentDir, _languageID);
                binding.ConfirmImageFilePath = GetAttrFilePathValue(bindingNode, "confirmImageFile", false, null, localDir);

                binding.DisplayName = ReadDisplayNames(bindingNode);


                //bindingPreviewList
                var betPreviewNodeList = bindingNode.SelectNodes("./bindingPreviewList/bindingPreview");
                if (betPreviewNodeList.Count == 0)
                {
                    var msg = "bindingPreview element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + bindingNode.OuterXml);
                    throw new ArgumentException(msg);
                }

                // At least one bindingPreview is required, and each one needs coverCenterPreview
                // and middleCenterPreview.
                binding.BindingPreviewList = new List<BindingPreview>(betPreviewNodeList.Count);
                foreach (XmlNode betPreviewNode in betPreviewNodeList)
                {
                    var bindingPreview = new BindingPreview();
                    binding.BindingPreviewList.Add(bindingPreview);

                    // Optional spine width, read as a double and truncated toward zero. For
                    // example, 12.7 gives 12 and a missing attribute gives 0.
                    bindingPreview.SpineWidth = (int)GetAttrDoubleValue(betPreviewNode, "spineWidth", true, 0.0);

                    var coverCenterElm = betPreviewNode.SelectSingleNode("./coverCenterPreview");
                    if (coverCenterElm == null)
                    {
                        var msg = "coverCenterPreview element not found";
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + betPreviewNode.OuterXml);
                        throw new ArgumentException(msg);
                    }
                    bindingPreview.CoverCenterFilePath = GetAttrFilePathValue(coverCenterElm, "file", false, null, currentDir);

                    var middleCenterElm = betPreviewNode.SelectSingleNode("./middleCenterPreview");
                    if (middleCenterElm == null)
                    {
                        var msg = "middleCenterPreview element not found";
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + betPreviewNode.OuterXml);
                        throw new ArgumentException(msg);
                    }
                    bindingPreview.MiddleCenterFilePath = GetAttrFilePathValue(middleCenterElm, "file", false, null, currentDir);
                }

                var buttonElm = bindingNode.SelectSingleNode("./bindingButton");
                if (buttonElm == null)
                {
                    var msg = "bindingButton element not found";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + bindingNode.OuterXml);
                    throw new ArgumentException(msg);
                }
                // Binding buttons are localized, while preview images resolve against the binding
                // file's own folder.
                var buttonLocalDir = Path.Combine(currentDir, this._languageID);
                binding.BindingButtonFilePath = GetAttrFilePathValue(buttonElm, "normal", false, null, buttonLocalDir);
                binding.BindingPressedButtonFilePath = GetAttrFilePathValue(buttonElm, "push", false, null, buttonLocalDir);

                return binding;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"Binding read error. ({bindingFilePath})");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"Binding read error.({bindingFilePath})";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// DesignFileの読み込みを行う。
        /// </summary>
        /// <param name="designFilePath">DesignFileのPath</param>
        /// <returns>読み込まれた、Design</returns> 
        internal Design ReadDesignFile(string designFilePath, int resolution, Binding binding)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read DesignFile [{designFilePath}]");

            try
            {
                var design = new Design();
                var currentDir = Path.GetDirectoryName(designFilePath);

                var xmlDoc = ReadXmlFile(designFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "design"))
                {
                    string msg = $"invalid design root element (filePath=[{designFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }
                design.FilePath = designFilePath;
                //製本方向・製本種別はbindingの設定を引き継ぐ
                design.BindingDirection = binding.Direction;
                design.BindingType = binding.Type;
                design.ReceiptBinding = binding.ReceiptDirection;
                design.ReceiptBindingType = binding.ReceiptType;

                var designNode = xmlDoc.DocumentElement;
                design.Name = GetAttrStringValue(designNode, "name", false, null);
                // id is optional and may stay null. SelectCoverPreview matches cover previews
                // against it.
                design.Id = GetAttrStringValue(designNode, "id", true, null);
                design.CreateDate=  GetAttrDateTimeValue(designNode, "creationDate", false, DateTime.Today);

                design.LayoutId = GetAttrStringValue(designNode, "layoutId", false, null);
                //確認画像
                var localDir = Path.Combine(currentDir, _languageID);
                design.ConfirmImageFilePath = GetAttrFilePathValue(designNode, "confirmImageFile", true, null, localDir);

                design.MiddleBackPageImageFilePath = GetAttrFilePathValue(designNode, "backImage", true, null, currentDir);

                design.DisplayName = ReadDisplayNames(designNode);

                // front
                var pageDesignList = new List<PageDesign>();
                design.PageDesignList = pageDesignList;

                var frontElements = designNode.SelectNodes("./frontList/front");
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "front count = " + frontElements.Count);
                if (frontElements.Count > 0)
                {
                    foreach (XmlNode frontNode in frontElements)
                    {
                        var pageDesign = GetPageDesignFromXmlNode(
                            frontNode, PageType.Front, currentDir, resolution);
                        pageDesignList.Add(pageDesign);
                    }
                    // Every block below reassigns SelectedMiddlePageDesign, so the final value
                    // depends on which blocks ran. After middles it is pageDesignList.First(),
                    // which is the first front when fronts exist. A colophon or thin back read
                    // later overrides it; for example, a design with front, middle and colophon
                    // ends with the colophon design selected.
                    design.SelectedMiddlePageDesign = pageDesignList.First();
                }

                // thin top
                var thin_top_node = designNode.SelectSingleNode("./thinTop");
                if (thin_top_node != null)
                {
                    var pageDesign =
                        GetPageDesignFromXmlNode(thin_top_node, PageType.ThinTop, currentDir, resolution);
                    pageDesignList.Add(pageDesign);
                    design.SelectedMiddlePageDesign = pageDesign;
                }

                // title
                var title_node = designNode.SelectSingleNode("./title");
                if (title_node != null)
                {
                    var pageDesign =
                        GetPageDesignFromXmlNode(title_node, PageType.Title, currentDir, resolution);
                    pageDesignList.Add(pageDesign);
                    design.SelectedMiddlePageDesign = pageDesign;
                }

                // middle
                var middleElements = designNode.SelectNodes("./middleList/middle");
                if (middleElements.Count > 0)
                {
                    foreach (XmlNode middleNode in middleElements)
                    {
                        var pageDesign = GetPageDesignFromXmlNode(
                            middleNode, PageType.Middle, currentDir, resolution);
                        pageDesignList.Add(pageDesign);
                    }
                    // 1個目を選択にする。
                    design.SelectedMiddlePageDesign = pageDesignList.First();
                }

                // colophon
                var colophon_node = designNode.SelectSingleNode("./colophon");
                if (colophon_node != null)
                {
                    var pageDesign =
                        GetPageDesignFromXmlNode(colophon_node, PageType.Colophon, currentDir, resolution);
                    pageDesignList.Add(pageDesign);
                    design.SelectedMiddlePageDesign = pageDesign;
                }

                // thin back
                var thin_bnk_node = designNode.SelectSingleNode("./thinBack");
                if (thin_bnk_node != null)
                {
                    var pageDesign =
                        GetPageDesignFromXmlNode(thin_bnk_node, PageType.ThinBack, currentDir, resolution);
                    pageDesignList.Add(pageDesign);
                    design.SelectedMiddlePageDesign = pageDesign;
                }

                // stamp
                var stampNode = designNode.SelectSingleNode("./stamp");
                if (stampNode != null)
                {
                    // The stamp and one-point files are optional; an empty file attribute leaves
                    // the lists unset.
                    var stampFilePath = GetAttrFilePathValue(stampNode, "file", true, null, currentDir);
                    if (!string.IsNullOrEmpty(stampFilePath))
                    {
                        design.StampCategoryList = ReadStampInfoFile(stampFilePath);
                    }
                }

                // onepoint
                var onePointNode = designNode.SelectSingleNode("./onePointDesign");
                if (onePointNode != null)
                {
                    var onepointDesignFilePath = GetAttrFilePathValue(onePointNode, "file", true, null, currentDir);
                    if (!string.IsNullOrEmpty(onepointDesignFilePath))
                    {
                        design.OnePointDesignList = ReadOnePointDesignInfoFile(onepointDesignFilePath);
                    }
                }

                // text color list
                var tcnl = designNode.SelectNodes("./txtColorList/txtColor");
                // TxtColors is created only when txtColor elements exist. Colours equal to
                // Color.Empty, including an empty colors attribute, are skipped.
                if (tcnl.Count > 0)
                {
                    design.TxtColors = new List<Color>(tcnl.Count);
                }
                foreach (XmlNode tcn in tcnl)
                {
                    // Parsed as "r,g,b"; for example, "255,128,0" gives an opaque orange.
                    var color = GetAttrColorValue(tcn, "colors", true, Color.Empty);
                    if (color != Color.Empty)
                    {
                        design.TxtColors.Add(color);
                    }
                }

                XmlNode copyrightNode = null;
                copyrightNode = designNode.SelectSingleNode("./copyright");
                if (copyrightNode != null)
                {
                    design.Copyright1FilePath = GetAttrFilePathValue(copyrightNode, "symbol1", false, null, currentDir);
                    design.Copyright2FilePath = GetAttrFilePathValue(copyrightNode, "symbol2", false, null, currentDir);
                }
                

                var buttonDir = Path.Combine(currentDir, _languageID);
                var frontButtonElm = designNode.SelectSingleNode("./frontButton");
                // The front button is optional; when present, its normal image is required and its
                // push image may be empty.
                if (frontButtonElm != null)
                {
                    design.DesignButtonFilePath = GetAttrFilePathValue(frontButtonElm, "normal", false, null, buttonDir);
                    design.DesignPressedButtonFilePath = GetAttrFilePathValue(frontButtonElm, "push", true, null, buttonDir);
                }

                return design;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"DesignFile read error. file={designFilePath}");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"DesignFile read error. file={designFilePath}";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// PageFileの読み込みを行う。
        /// </summary>
        /// <param name="pageFilePath">読み込むPageFileのPath</param>
        /// <param name="resolution">解像度</param>
        /// <param name="designList">デザインリスト</param>
        /// <returns>読み込まれた、page</returns> 
        internal Page ReadPageFile(string pageFilePath, int resolution, List<Design> designList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"Read PageFile [{pageFilePath}]");

            try
            {
                // Builds a Page in this order: image frames, text frames for each known text
                // element, stamp frames, print regions, autoSelect links and layout-change
                // entries. Decoration paths are resolved last. Text and stamp frames are placed by
                // layer through addFrameList.
                var page = new Page();
                var currentDir = Path.GetDirectoryName(pageFilePath);
                page.FilePath = pageFilePath;

                var xmlDoc = ReadXmlFile(pageFilePath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "page"))
                {
                    string msg = $"invalid page root element (filePath=[{pageFilePath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var pageNode = xmlDoc.DocumentElement;
                // Required, parsed ignoring case; the Middle default is never returned.
                page.Type = GetAttrEnumValue(pageNode, "type", false, PageType.Middle, typeof(PageType));
                // TypeOption carries the front spine width, read as an optional double and
                // truncated, so 12.5 gives 12. Non-front pages get 0, and FindFontDesign and
                // FindFrames match on this value.
                page.TypeOption = (page.Type == PageType.Front) ? (int)GetAttrDoubleValue(pageNode, "typeOption", true, 0) : 0;
                page.CreateDate = GetAttrDateTimeValue(pageNode, "creationDate", false, DateTime.Today);
                page.TypeName = GetAttrStringValue(pageNode, "typeName", true, null);

                var frameList = new FrameList<Frame>();
                page.FrameList = frameList;

                // PageTypeを満たすデザインを見つける
                var design = new Design();
                var found = false;
                if (designList.Count > 0)
                {
                    foreach (var d in designList)
                    {
                        if (found)
                            break;
                        if (d.PageDesignList.Count > 0)
                        {
                            foreach (var pd in d.PageDesignList)
                            {
                                if (page.Type == pd.Type)
                                {
                                    design = d;
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // date配置
                // List<Key(frameId), Value(dateRect)>
                var dateRectIdList = new List<KeyValuePair<int, Rectangle>>();
                // fileName配置
                // List<Key(frameId), Value(fileNameRect)>
                var fileNameRectIdList = new List<KeyValuePair<int, Rectangle>>();

                // framesの存在を確認する。ここにフレーム一覧が記述される。
                var framesNode = pageNode.SelectSingleNode("./frames");
                if (framesNode != null)
                {
                    // frames-layerIndexを画像フレームのlayerIndexとする。存在しなければ0
                    var framesLayerIndex = GetAttrIntValue(framesNode, "layerIndex", true, 0);

                    var frameNodelist = framesNode.SelectNodes("./frame");
                    if (frameNodelist.Count > 0)
                    {
                        foreach (XmlNode n in frameNodelist)
                        {
                            // frame Node解析
                            var frame = GetFrameFromXmlNode(n, FrameType.Image, currentDir, resolution, null);

                            frame.LayerIndex = framesLayerIndex;

                            frameList.Add(frame);

                            // 日・ファイル名配置
                            // 各画像が配置されたときの日、ファイル名が配置されるRectが定義されているかをチェックする。
                            var dateRectNode = n.SelectSingleNode("./dateRect");
                            if (dateRectNode != null)
                            {
                                // The date and file-name positions are remembered with the image
                                // frame id, so that one date or file-name text frame can be cloned
                                // per image frame further down.
                                dateRectIdList.Add(new KeyValuePair<int, Rectangle>(frame.Id, GetRectFromXmlNode(dateRectNode, resolution)));
                            }

                            var fileNameRectNode = n.SelectSingleNode("./fileNameRect");
                            if (fileNameRectNode != null)
                            {
                                fileNameRectIdList.Add(new KeyValuePair<int, Rectangle>(frame.Id, GetRectFromXmlNode(fileNameRectNode, resolution)));
                            }
                        }

                        // Image frames are ordered by their order attribute once all are read.
                        // Text and stamp frames inserted later by addFrameList are placed by layer
                        // relative to these.
                        frameList.Sort((x, y) => x.Order - y.Order);

                    }
                }

                // テキスト要素
                string[] textElementNameList = { "title", "subtitle", "spine", "comment", "orderNumber", "receiptNumber", "date", "fileName", "designText", "onePointDesign" };
                // Each name takes one of three branches. designText reads every
                // designTextList/designText. onePointDesign reads the single
                // onePointDesignList/onePointDesign. Every other name reads one element of that
                // name, with comment read from commentList/comment, and finds its TextType by a
                // case-insensitive enum name match.
                foreach (var textElmName in textElementNameList)
                {
                    int commentLayerIndex = 0;
                    int onePointDesignLayerIndex = 0;
                    // Comments and one-point designs take their layer from their list element;
                    // other text elements read their own layerIndex.
                    if (string.Equals(textElmName, "comment"))
                    {
                        var commentListNode = pageNode.SelectSingleNode("./commentList");
                        if (commentListNode != null)
                        {
                            commentLayerIndex = GetAttrIntValue(commentListNode, "layerIndex", true, 0);
                        }
                    }
                    else if (string.Equals(textElmName, "onePointDesign"))
                    {
                        var onePointNode = pageNode.SelectSingleNode("./onePointDesignList");
                        if (onePointNode != null)
                        {
                            onePointDesignLayerIndex = GetAttrIntValue(onePointNode, "layerIndex", true, 0);
                        }
                    }
                    var textElmList = new List<XmlNode>();
                    if (string.Equals(textElmName, "designText"))
                    {
                        var designTextListNodeList = pageNode.SelectNodes("./designTextList/designText");
                        // if empty, skip
                        if (designTextListNodeList.Count == 0)
                        {
                            // A page without design texts adds nothing for this name.
                            continue;
                        }
                        else
                        {
                            foreach (XmlNode dtm in designTextListNodeList)
                            {
                                textElmList.Add(dtm);
                            }

                            var text_type = TextType.DesignText;

                            foreach (XmlNode n in textElmList)
                            {
                                // Get fontDesing
                                var fontDesign = FindFontDesign(page, text_type, design, null);
                                if (fontDesign == null)
                                {
                                    var msg =
                                        $"Font design not found.(PageType=[{page.Type}] TypeOption=[{page.TypeOption}] TextType[{text_type}])";
                                    LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
                                }

                                var frame = GetFrameFromXmlNode(n, FrameType.Text, currentDir, resolution, fontDesign);

                                // Every node in this branch is named designText, so the layer
                                // comes from the node's own layerIndex.
                                if (string.Equals(n.Name, "comment"))
                                {
                                    frame.LayerIndex = commentLayerIndex;
                                }
                                else if (string.Equals(n.Name, "onePointDesign"))
                                {
                                    frame.LayerIndex = onePointDesignLayerIndex;
                                }
                                else
                                {
                                    frame.LayerIndex = GetAttrIntValue(n, "layerIndex", true, 0);
                                }
                                
                                frame.TextData.Type = text_type;
                                if (text_type == TextType.Spine || text_type == TextType.OnePointDesign)
                                {
                                    frame.TextData.Direction = 2;
                                }

                                var stringTable = AlroBex.Core.StringTable.GetInstance();
                                if (stringTable != null)
                                {
                                    if (frame.TextData.Type == TextType.Title)          frame.TextData.DefaultText = stringTable.GetString(KEY_DEFAULT_TITLE);
                                    else if (frame.TextData.Type == TextType.SubTitle)  frame.TextData.DefaultText = stringTable.GetString(KEY_DEFAULT_SUBTITLE);
                                    else if (frame.TextData.Type == TextType.Spine)     frame.TextData.DefaultText = stringTable.GetString(KEY_DEFAULT_SPINETITLE);
                                }

                                if (text_type == TextType.Date || text_type == TextType.FileName)
                                {
                                    var pairListTemp = (text_type == TextType.Date) ? dateRectIdList : fileNameRectIdList;

                                    foreach (var pair in pairListTemp)
                                    {
                                        var targetFrame = frame.Clone() as Frame;
                                        if (targetFrame != null)
                                        {
                                            targetFrame.TextData = frame.TextData.Clone() as TextData;
                                            if (targetFrame != null)
                                            {
                                                targetFrame.TextData.EditData = frame.TextData.EditData.Clone() as EditTextData;
                                                targetFrame.TextData.LinkedImageFrameId = pair.Key;
                                                targetFrame.FrameRect = pair.Value;
                                                addFrameList(frameList, targetFrame);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (text_type == TextType.OnePointDesign)
                                    {
                                        // The parsed edit data is wrapped in EditOnePointData, and
                                        // the frame is flagged as a one-point frame before it is
                                        // placed by layer.
                                        frame.TextData.EditData = new EditOnePointData(frame.TextData.EditData);
                                        frame.IsOnePointDesignFrame = true;
                                        addFrameList(frameList, frame);
                                    }
                                    else
                                    {
                                        addFrameList(frameList, frame);
                                    }
                                }

                                // キーボード画像ファイルパス
                                if (text_type == TextType.Title || text_type == TextType.SubTitle)
                                {
                                    // The keyboard image is optional and resolves against the
                                    // page's locale folder.
                                    var localDir = Path.Combine(currentDir, _languageID);
                                    frame.TextData.KeyboardImg = GetAttrFilePathValue(n, "keyboardImg", true, null, localDir);
                                }
                                if (text_type == TextType.Comment)
                                {
                                    // region: required
                                    var regionNode = n.SelectSingleNode("./region");
                                    if (regionNode != null)
                                    {
                                        page.CommentRegion = GetRectFromXmlNode(regionNode, resolution);
                                    }
                                    // layoutregion: option
                                    var layoutRegionNodeList = n.SelectNodes("./layoutRegionList/region");
                                    if (layoutRegionNodeList.Count > 0)
                                    {
                                        page.CommentLayoutRegionList = new List<Rectangle>(layoutRegionNodeList.Count);
                                        foreach (XmlNode lr in layoutRegionNodeList)
                                        {
                                            page.CommentLayoutRegionList.Add(GetRectFromXmlNode(lr, resolution));
                                        }
                                    }
                                }

                            }
                        }
                    }
                    else if (string.Equals(textElmName, "onePointDesign"))
                    {
                        var onePointNode = pageNode.SelectSingleNode("./onePointDesignList");
                        
                        if (onePointNode != null)
                        {
                            var onePointList = onePointNode.SelectNodes("./onePointDesign");
                            // Exactly one onePointDesign is allowed in the list; zero or several
                            // throw. A page without onePointDesignList adds no one-point frame.
                            if (onePointList.Count != 1)
                            {
                                string msg = string.Format("there must be only one element in onePointDesignList");
                                LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                                throw new ArgumentException(msg);
                            }
                            foreach (XmlNode onr in onePointList)
                            {
                                textElmList.Add(onr);
                            }
                        }
                        var text_type = TextType.OnePointDesign;
                        
                        foreach (XmlNode n in textElmList)
                        {
                            // Same lookup as for other text types: the first fitting one-point
                            // font design of the design, or a fatal error when none exists.
                            var fontDesign = FindFontDesign(page, text_type, design, null);
                            if (fontDesign == null)
                            {
                                var msg =
                                    $"Font design not found.(PageType=[{page.Type}] TypeOption=[{page.TypeOption}] TextType[{text_type}])";
                                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
                            }

                            var frame = GetFrameFromXmlNode(n, FrameType.Text, currentDir, resolution, fontDesign);

                            if (string.Equals(n.Name, "onePointDesign"))
                            {
                                frame.LayerIndex = onePointDesignLayerIndex;
                            }
                            else
                            {
                                frame.LayerIndex = GetAttrIntValue(n, "layerIndex", true, 0);
                            }
                            frame.TextData.Type = text_type;
                            if (text_type == TextType.Spine || text_type == TextType.OnePointDesign)
                            {
                                frame.TextData.Direction = 2;
                            }

                            if (text_type == TextType.OnePointDesign)
                            {
                                frame.TextData.EditData = new EditOnePointData(frame.TextData.EditData);
                                frame.IsOnePointDesignFrame = true;
                                addFrameList(frameList, frame);
                            }
                            else
                            {
                                addFrameList(frameList, frame);
                            }

                        }
                    }
                    else
                    {
                        // 配置用ElementをGet, 無かったら次へ
                        var element = pageNode.SelectSingleNode("./" + textElmName);
                        // comment could be pageNode/commentList/comment
                        if (string.Equals(textElmName, "comment"))
                        {
                            // A comment is looked up inside commentList instead of directly under
                            // the page.
                            element = pageNode.SelectSingleNode("./commentList/comment");
                        }
                        if (element == null) continue;
                        textElmList.Add(element);

                        // For example, "subtitle" matches the enum name SubTitle ignoring case. A
                        // name with no matching TextType throws ArgumentException.
                        var enumNames = Enum.GetNames(typeof(TextType));
                        var enumName = (from x in enumNames
                                        where string.Equals(x, textElmName, StringComparison.OrdinalIgnoreCase)
                                        select x).FirstOrDefault();
                        if (string.IsNullOrEmpty(enumName))
                        {
                            string msg = $"invalid text type [{textElmName}]";
                            LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + pageNode.OuterXml);
                            throw new ArgumentException(msg);
                        }
                        var text_type = (TextType)Enum.Parse(typeof(TextType), enumName);

                        foreach (XmlNode n in textElmList)
                        {

                            var fontDesign = FindFontDesign(page, text_type, design, null);
                            if (fontDesign == null)
                            {
                                var msg =
                                    $"Font design not found.(PageType=[{page.Type}] TypeOption=[{page.TypeOption}] TextType[{text_type}])";
                                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
                            }

                            var frame = GetFrameFromXmlNode(n, FrameType.Text, currentDir, resolution, fontDesign);

                            if (string.Equals(n.Name, "comment"))
                            {
                                frame.LayerIndex = commentLayerIndex;
                            }
                            else if (string.Equals(n.Name, "onePointDesign"))
                            {
                                frame.LayerIndex = onePointDesignLayerIndex;
                            }
                            else
                            {
                                frame.LayerIndex = GetAttrIntValue(n, "layerIndex", true, 0);
                            }
                            frame.TextData.Type = text_type;
                            if (text_type == TextType.Spine || text_type == TextType.OnePointDesign)
                            {
                                frame.TextData.Direction = 2;
                            }

                            // Only title, subtitle and spine frames get a default text from the
                            // string table. A null table leaves DefaultText as GetFrameFromXmlNode
                            // set it.
                            var stringTable = AlroBex.Core.StringTable.GetInstance();
                            if (stringTable != null)
                            {
                                if (frame.TextData.Type == TextType.Title) frame.TextData.DefaultText = stringTable.GetString(KEY_DEFAULT_TITLE);
                                else if (frame.TextData.Type == TextType.SubTitle) frame.TextData.DefaultText = stringTable.GetString(KEY_DEFAULT_SUBTITLE);
                                else if (frame.TextData.Type == TextType.Spine) frame.TextData.DefaultText = stringTable.GetString(KEY_DEFAULT_SPINETITLE);
                            }

                            // 日・ファイル名は画像フレームごとに配置する。
                            if (text_type == TextType.Date || text_type == TextType.FileName)
                            {
                                // 配置位置をRect情報から読み取り（無い場合は無効）
                                var pairListTemp = (text_type == TextType.Date) ? dateRectIdList : fileNameRectIdList;

                                // One frame is cloned per image frame that declared a dateRect or
                                // fileNameRect. Each clone is linked to that image frame by id and
                                // placed at its rect, with its own copies of text and edit data.
                                // The parsed frame itself is never added, so with no such rects no
                                // frame of this type appears.
                                foreach (var pair in pairListTemp)
                                {
                                    var targetFrame = frame.Clone() as Frame;
                                    if (targetFrame != null)
                                    {
                                        targetFrame.TextData = frame.TextData.Clone() as TextData;
                                        if (targetFrame != null)
                                        {
                                            targetFrame.TextData.EditData = frame.TextData.EditData.Clone() as EditTextData;
                                            targetFrame.TextData.LinkedImageFrameId = pair.Key;
                                            targetFrame.FrameRect = pair.Value;
                                            addFrameList(frameList, targetFrame);
                                        }
                                    }
                                }
                            }
                            else
                            {

                                if (text_type == TextType.OnePointDesign)
                                {
                                    frame.TextData.EditData = new EditOnePointData(frame.TextData.EditData);
                                    frame.IsOnePointDesignFrame = true;
                                    addFrameList(frameList, frame);
                                }
                                else
                                {
                                    addFrameList(frameList, frame);
                                }

                            }

                            // キーボード画像ファイルパス
                            if (text_type == TextType.Title || text_type == TextType.SubTitle)
                            {
                                var localDir = Path.Combine(currentDir, _languageID);
                                frame.TextData.KeyboardImg = GetAttrFilePathValue(n, "keyboardImg", true, null, localDir);
                            }

                            // CommentRegion and CommentLayoutRegionList are page level. The region
                            // is set only when present, and the layout list only when it has
                            // entries.
                            if (text_type == TextType.Comment)
                            {
                                // region: required
                                var regionNode = n.SelectSingleNode("./region");
                                if (regionNode != null)
                                {
                                    page.CommentRegion = GetRectFromXmlNode(regionNode, resolution);
                                }
                                // layoutRegion: option
                                var layoutRegionNodeList = n.SelectNodes("./layoutRegionList/region");
                                if (layoutRegionNodeList.Count > 0)
                                {
                                    page.CommentLayoutRegionList = new List<Rectangle>(layoutRegionNodeList.Count);
                                    foreach (XmlNode lr in layoutRegionNodeList)
                                    {
                                        page.CommentLayoutRegionList.Add(GetRectFromXmlNode(lr, resolution));
                                    }
                                }


                            }

                        }
                    }
                }

                //stamp

                var stamp_node_temp = pageNode.SelectSingleNode("./stampList");
                if (stamp_node_temp != null)
                {
                    // All stamps of the page share the stampList layer index.
                    var zIndex = GetAttrIntValue(stamp_node_temp, "layerIndex", true, 0);

                    var xnl = stamp_node_temp.SelectNodes("./stamp");
                    if (xnl.Count > 0)
                    {
                        //設定書き込みここから
                        foreach (XmlNode stamp_node_one in xnl)
                        {
                            if (stamp_node_one != null)
                            {
                                var frame = new Frame();
                                frame.Type = FrameType.Stamp;

                                // FrameRect
                                var stampNode_Temp2 = stamp_node_one.SelectSingleNode("./rect");
                                // rect is optional; a stamp without one keeps the frame's default
                                // rectangle.
                                if (stampNode_Temp2 != null)
                                {
                                    frame.FrameRect = GetRectFromXmlNode(stampNode_Temp2, resolution);
                                }

                                // frame.ID
                                var tempId = GetAttrIntValue(stamp_node_one, "id", false, 1);
                                // Stamp ids must lie between 1 and 9999, so id 0 or 10000 throws.
                                // id is required, so the default 1 is never used.
                                if (tempId < 1 || 9999 < tempId)
                                {
                                    LogWriterCS.Instance.WriteLog(LogLevel.Error, String.Format("attibute({0})'s value is out of range. : {1}", "id", stamp_node_one.OuterXml));
                                    throw new ArgumentException("Attribute's value should be between 1 and 9999.");
                                }
                                frame.Id = tempId;

                                // frame.Modifiable=isEditable
                                frame.Modifiable = GetAttrBoolValue(stamp_node_one, "isEditable", true, false);

                                // nameが設定されていればデフォルトスタンプとして扱う
                                var name = GetAttrStringValue(stamp_node_one, "name", true, null);
                                // A named stamp is a default stamp. Its StampData is the first
                                // stamp with that name across the design's stamp categories,
                                // searched in order. An unknown name still marks the frame as
                                // default but leaves StampData unset.
                                if (String.Equals("", name) || name == null)
                                {
                                    frame.IsDefaultStampFrame = false;
                                }
                                else
                                {
                                    if (design.StampCategoryList != null && design.StampCategoryList.Count > 0)
                                    {
                                        var f = false;
                                        for (int i = 0; i < design.StampCategoryList.Count; i++)
                                        {
                                            if (f)
                                                break;
                                            var s = design.StampCategoryList[i].StampDataList;
                                            foreach (StampData sd in s)
                                            {
                                                if (String.Equals(name, sd.Name))
                                                {
                                                    frame.StampData = sd;
                                                    f = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    frame.IsDefaultStampFrame = true;
                                }

                                frame.LayerIndex = zIndex;

                                addFrameList(frameList, frame);

                                // region
                                var stampNode_Temp3 = stamp_node_one.SelectSingleNode("./region");
                                if (stampNode_Temp3 != null)
                                {
                                    // StampRegion and StampLayoutRegionList are page level, so
                                    // with several stamps the last one that defines them wins.
                                    page.StampRegion = GetRectFromXmlNode(stampNode_Temp3, resolution);
                                }

                                // layoutRegion in stamp
                                var layoutRegionNodeList = stamp_node_one.SelectNodes("./layoutRegionList/region");
                                if (layoutRegionNodeList.Count > 0)
                                {
                                    page.StampLayoutRegionList = new List<Rectangle>(layoutRegionNodeList.Count);
                                    foreach (XmlNode lr in layoutRegionNodeList)
                                    {
                                        page.StampLayoutRegionList.Add(GetRectFromXmlNode(lr, resolution));
                                    }
                                }
                            }
                        }
                        //設定書き込みここまで
                    }
                }

                {
                    // 印刷領域情報を書き込む
                    var printRegionListNode = pageNode.SelectNodes("./printRegionList/printRegion");
                    // The print region list is created only when at least one printRegion exists;
                    // otherwise it keeps its default.
                    if (printRegionListNode.Count > 0)
                    {
                        page.PrintRegionList = new List<Rectangle>(printRegionListNode.Count);
                        foreach (XmlNode pl in printRegionListNode)
                        {
                            page.PrintRegionList.Add(GetRectFromXmlNode(pl, resolution));
                        }
                    }
                }

                // フレームの自動レイアウト解析
                var autoSelectNode = pageNode.SelectSingleNode("./autoSelect");
                if (autoSelectNode != null)
                {
                    // 自動レイアウト
                    string[] autoSelelctCatrgoryList = { "vertical", "horizon", "panoramaHorizon", "panoramaVertical" };
                    // Each of the four categories is optional.
                    foreach (var cat in autoSelelctCatrgoryList)
                    {
                        var catNode = autoSelectNode.SelectSingleNode("./" + cat);
                        if (catNode != null)
                        {
                            // add and delete are optional; when present they are absolute, and
                            // FindNextPage compares them with page FilePath values.
                            var addFileName = GetAttrFilePathValue(catNode, "add", true, null, currentDir);
                            var deleteFileName = GetAttrFilePathValue(catNode, "delete", true, null, currentDir);
                            if (string.Equals(cat, "vertical"))
                            {
                                page.AddVerticalFilePath = addFileName;
                                page.DelVerticalFilePath = deleteFileName;
                            }
                            else if (string.Equals(cat, "horizon"))
                            {
                                page.AddHorizonFilePath = addFileName;
                                page.DelHorizonFilePath = deleteFileName;
                            }
                            else if (string.Equals(cat, "panoramaHorizon"))
                            {
                                page.AddPanoramaHorizonFilePath = addFileName;
                                page.DelPanoramaHorizonFilePath = deleteFileName;
                            }
                            else if (string.Equals(cat, "panoramaVertical"))
                            {
                                page.AddPanoramaVerticalFilePath = addFileName;
                                page.DelPanoramaVerticalFilePath = deleteFileName;
                            }
                        }
                    }
                }

                //新規レイアウト切替え解析
                var controllerElmNodeList = pageNode.SelectNodes("./layoutChangeList/layoutChange");
                if (controllerElmNodeList.Count > 0)
                {
                    // Created with room for all entries; an existing list is kept and appended to.
                    if (page.LayoutCangeList == null)
                    {
                        page.LayoutCangeList = new List<LayoutChange>(controllerElmNodeList.Count);
                    }

                    var localDir = Path.Combine(currentDir, _languageID);

                    foreach (XmlNode ce in controllerElmNodeList)
                    {
                        var controllerTemp = new LayoutChange();
                        // The target file is required. The button is optional, and its normal
                        // image resolves against the locale folder.
                        controllerTemp.FilePath = GetAttrFilePathValue(ce, "file", false, null, currentDir);

                        var buttonElm = ce.SelectSingleNode("./layoutChangeButton");
                        if (buttonElm != null)
                        {
                            controllerTemp.ButtonFilePath = GetAttrFilePathValue(buttonElm, "normal", false, null, localDir);
                        }

                        page.LayoutCangeList.Add(controllerTemp);
                    }
                }

                //新規レイアウト切替え解析　-end

                page.DisplayName = ReadDisplayNames(pageNode);

                // Runs last so that DesignParts frames resolve their decoration files against the
                // design chosen above. No book is needed for this, so null is passed.
                UpdateUnmodifiableImageFilePath(null, page, design);

                return page;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"PageFile read error. file={pageFilePath}");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"PageFile read error. file={pageFilePath}";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Maps language to text for each displayName; both attributes are required. Returns null,
        /// not an empty dictionary, when there are none.
        /// </summary>
        private DisplayNameDictionary ReadDisplayNames(XmlNode elm)
        {
            var dispNameNodeList = elm.SelectNodes("./displayNameList/displayName");
            if (dispNameNodeList.Count > 0)
            {
                var dict = new DisplayNameDictionary(dispNameNodeList.Count);
                foreach (XmlNode n in dispNameNodeList)
                {
                    var lang = GetAttrStringValue(n, "lang", false, String.Empty);
                    var disp = GetAttrStringValue(n, "text", false, String.Empty);
                    dict.Add(lang, disp);
                }
                return dict;
            }
            return null;
        }

        /// <summary>
        /// Returns null when all four lab attributes are missing or empty, so callers can test for
        /// lab data with a null check.
        /// </summary>
        private LabData GetLabDataFromXmlNode(XmlNode elm)
        {
            var laboData = new LabData();
            laboData.LaboKindOfOutMedia = GetAttrStringValue(elm, "laboKindOfOutMedia", true, null);
            laboData.FcsType = GetAttrStringValue(elm, "fcsType", true, null);
            laboData.LabomSize = GetAttrStringValue(elm, "labomSize", true, null);
            laboData.LabomType = GetAttrStringValue(elm, "labomType", true, null);

            if (String.IsNullOrEmpty(laboData.LaboKindOfOutMedia)
                && String.IsNullOrEmpty(laboData.FcsType)
                && String.IsNullOrEmpty(laboData.LabomSize)
                && String.IsNullOrEmpty(laboData.LabomType))
            {
                return null;
            }
            return laboData;
        }

        /// <summary>
        /// Builds one page design. Sizes are converted from millimetres to pixels, file paths
        /// resolve against the design folder, and one font design is created per present text
        /// element allowed for the page type. Calendar grid files are read too, and middle designs
        /// also read repeat designs, a button and an index layout.
        /// </summary>
        private PageDesign GetPageDesignFromXmlNode(XmlNode elm, PageType pageType, string currentDir, int resolution)
        {
            var pageDesign = new PageDesign();
            pageDesign.Type = pageType;

            bool isThinPage = (pageType == PageType.ThinTop || pageType == PageType.ThinBack);

            pageDesign.Id = GetAttrStringValue(elm, "id", true, null);
            // Only front designs carry a spine width. It is truncated to an int, so 12.9 gives 12,
            // and FindFontDesign compares it with Page.TypeOption.
            pageDesign.FrontSpineWidth = (pageType == PageType.Front) ? (int)GetAttrDoubleValue(
                 elm, "spineWidth", true, 0) : 0;
            var width = GetAttrDoubleValue(elm, "width", true, 0);
            var height = GetAttrDoubleValue(elm, "height", true, 0);
            // Missing width or height give 0, so the paper size becomes 0 in that dimension.
            pageDesign.PaperSize = new Size(
                MM2Pixel(width, resolution),
                MM2Pixel(height, resolution));

            var baseWidth = GetAttrDoubleValue(elm, "baseWidth", true, 0);
            var baseHeight = GetAttrDoubleValue(elm, "baseHeight", true, 0);
            pageDesign.BasePaperSize = new Size(
                MM2Pixel(baseWidth, resolution),
                MM2Pixel(baseHeight, resolution));

            pageDesign.BackgroundFilePath = GetAttrFilePathValue(elm, "file", true, null, currentDir);
            pageDesign.PreviewFilePath = GetAttrFilePathValue(elm, "preview", true, null, currentDir);
            pageDesign.Material = GetAttrStringValue(elm, "material", true, null);
            pageDesign.Softness = GetAttrIntValue(elm, "softness", true, 0);
            pageDesign.Encription = GetAttrEncryptionValue(elm);
            // Thin pages get neither lab data nor a decoration folder.
            if (isThinPage == false)
            {
                LabData laboData = GetLabDataFromXmlNode(elm);
                pageDesign.LaboData = laboData;
                pageDesign.DecorationPath = GetAttrFilePathValue(elm, "decorationPath", true, null, currentDir);
            }

            // Only middle designs read layout id, repeat flag, display names, name and order,
            // which the design ordering and FindFontDesign compare.
            if (pageType == PageType.Middle)
            {
                pageDesign.LayoutID = GetAttrStringValue(elm, "layoutId", true, null);
                pageDesign.IsRepeatDesign = GetAttrBoolValue(elm, "repeat", true, false);
                pageDesign.DisplayName = ReadDisplayNames(elm);
                pageDesign.Name = GetAttrStringValue(elm, "name", true, null);
                pageDesign.Order = GetAttrIntValue(elm, "order", true, 0);
            }

            var dispElm = elm.SelectSingleNode("displayRect");
            if (dispElm != null)
            {
                pageDesign.DisplayRect = GetRectFromXmlNode(dispElm, resolution);
            }

            string[] designElmNames;
            // Text elements allowed per page type. Any other type, thin pages included, gets no
            // font designs.
            if (pageType == PageType.Front)
            {
                designElmNames = new[] { "title", "subtitle", "spine" ,"designText", "onePointDesign" ,"comment" };
            }
            else if (pageType == PageType.Title)
            {
                designElmNames = new[] { "title", "subtitle" };
            }
            else if (pageType == PageType.Middle)
            {
                designElmNames = new[] { "comment", "date", "fileName", "designText" };
            }
            else if (pageType == PageType.Colophon)
            {
                designElmNames = new[] { "title", "subtitle", "orderNumber", "receiptNumber", "filenameDisplay", "date" };
            }
            else
            {
                designElmNames = new string[0]; // ダミーデータ
            }

            foreach (var elmName in designElmNames)
            {
                var textDesignNode = elm.SelectSingleNode("./" + elmName);
                if (textDesignNode != null)
                {
                    var fontDesign = new FontDesign();
                    fontDesign.PageType = pageType;
                    // The spine width is copied so that FindFontDesign can match it against the
                    // page's TypeOption.
                    fontDesign.SpineWidth = pageDesign.FrontSpineWidth;

                    if (pageDesign.FontDesignList == null)
                    {
                        pageDesign.FontDesignList = new List<FontDesign>();
                    }
                    pageDesign.FontDesignList.Add(fontDesign);

                    fontDesign.BgColor = GetAttrColorValue(textDesignNode, "bgcolor", true, Color.Transparent);
                    // Every text element that is present needs a font child; otherwise
                    // ArgumentException is thrown.
                    var fontElement = textDesignNode.SelectSingleNode(
                        string.Format("./font", elmName));
                    if (fontElement == null)
                    {
                        var msg = elmName + " font element not found";
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + elm.OuterXml);
                        throw new ArgumentException(msg);
                    }

                    //# テキスト種別の取得
                    var enumNames = Enum.GetNames(typeof (TextType));
                    var enumName = (from x in enumNames
                        where string.Equals(x, elmName, StringComparison.OrdinalIgnoreCase)
                        select x).FirstOrDefault();
                    // Each present element has to match a TextType name ignoring case; otherwise
                    // ArgumentException names the element.
                    if (string.IsNullOrEmpty(enumName))
                    {
                        string msg = $"invalid text type [{elmName}]";
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + elm.OuterXml);
                        throw new ArgumentException(msg);
                    }
                    fontDesign.TextType = (TextType) Enum.Parse(typeof (TextType), enumName);

                    GetFontDesingFromXmlNode(fontElement, fontDesign);
                }
            }
            {//# カレンダーページ
                // Each calendar/grd may give file1 and file2, keyed by layout. A later grd with
                // the same layout replaces the earlier path, and grds without a layout share the
                // empty-string key.
                var node_grdSetting = elm.SelectNodes("calendar/grd");
                if (node_grdSetting != null)
                {
                    foreach (XmlNode node_temp in node_grdSetting)
                    {
                        string file1 = GetAttrFilePathValue(node_temp, "file1", true, null, currentDir);
                        string layout = GetAttrStringValue(node_temp, "layout", true, string.Empty);
                        if (!String.IsNullOrEmpty(file1))
                        {
                            if (pageDesign.GrdFilePath1 == null)
                            {
                                pageDesign.GrdFilePath1 = new SerializableDictionary<string, string>();
                            }

                            if (!pageDesign.GrdFilePath1.ContainsKey(layout))
                            {
                                pageDesign.GrdFilePath1.Add(layout, file1);
                            }
                            else
                            {
                                pageDesign.GrdFilePath1[layout] = file1;
                            }
                        }

                        string file2 = GetAttrFilePathValue(node_temp, "file2", true, null, currentDir);
                        string layout2 = GetAttrStringValue(node_temp, "layout", true, string.Empty);
                        if (!String.IsNullOrEmpty(file2))
                        {
                            if (pageDesign.GrdFilePath2 == null)
                            {
                                pageDesign.GrdFilePath2 = new SerializableDictionary<string, string>();
                            }

                            if (!pageDesign.GrdFilePath2.ContainsKey(layout2))
                            {
                                pageDesign.GrdFilePath2.Add(layout2, file2);
                            }
                            else
                            {
                                pageDesign.GrdFilePath2[layout2] = file2;
                            }
                        }
                    }
                }
                {//# リピートデザイン
                    if (pageType == PageType.Middle)
                    {
                        var repeatPageDesignList = new List<PageDesign>();
                        pageDesign.RepeatPageDesignList = repeatPageDesignList;

                        var repeatNodeList = elm.SelectNodes("./pageDesignList/pageDesign");
                        foreach (XmlNode pdn in repeatNodeList)
                        {
                            // Each nested pageDesign is parsed as a Middle page design of its own,
                            // which also recurses into its own nested list. Only the fields copied
                            // below are kept from it.
                            var repeatPageDesign = this.GetPageDesignFromXmlNode(pdn, PageType.Middle, currentDir, resolution);

                            //* copy top page design values to repeat page design.
                            var repeatSourcePageDesign = (PageDesign)pageDesign.Clone();

                            // Cleared so that a repeat entry does not hold the parent's list;
                            // FindFontDesign reads only one level of RepeatPageDesignList.
                            repeatSourcePageDesign.RepeatPageDesignList = null;

                            repeatSourcePageDesign.Name = repeatPageDesign.Name;
                            repeatSourcePageDesign.Order = repeatPageDesign.Order;
                            repeatSourcePageDesign.BackgroundFilePath = repeatPageDesign.BackgroundFilePath;
                            repeatSourcePageDesign.PreviewFilePath = repeatPageDesign.PreviewFilePath;
                            repeatSourcePageDesign.FontDesignList = repeatPageDesign.FontDesignList;
                            repeatSourcePageDesign.GrdFilePath1 = repeatPageDesign.GrdFilePath1;
                            repeatSourcePageDesign.GrdFilePath2 = repeatPageDesign.GrdFilePath2;
                            repeatSourcePageDesign.Encription = repeatPageDesign.Encription;

                            repeatPageDesignList.Add(repeatSourcePageDesign);
                        }

                        // With one repeat entry, its values are promoted into the enclosing
                        // design. With more, they are sorted by Order, so orders 3, 1, 2 become 1,
                        // 2, 3.
                        if (repeatPageDesignList.Count == 1)
                        {
                            pageDesign.Name = repeatPageDesignList[0].Name;
                            pageDesign.Order = repeatPageDesignList[0].Order;
                            pageDesign.BackgroundFilePath = repeatPageDesignList[0].BackgroundFilePath;
                            pageDesign.PreviewFilePath = repeatPageDesignList[0].PreviewFilePath;
                            pageDesign.FontDesignList = repeatPageDesignList[0].FontDesignList;
                            pageDesign.GrdFilePath1 = repeatPageDesignList[0].GrdFilePath1;
                            pageDesign.GrdFilePath2 = repeatPageDesignList[0].GrdFilePath2;
                            pageDesign.Encription = repeatPageDesignList[0].Encription;
                        }
                        else if (repeatPageDesignList.Count > 1)
                        {
                            repeatPageDesignList.Sort((x, y) => x.Order - y.Order);
                        }

                        // The middle button and index layout are optional, and their file
                        // attributes may be empty.
                        var buttonElm = elm.SelectSingleNode("./middleButton");
                        if (buttonElm != null)
                        {
                            var localDir = Path.Combine(currentDir, this._languageID);
                            pageDesign.MiddlePageDesignButtonFilePath = GetAttrFilePathValue(buttonElm, "normal", true, null, localDir);
                            pageDesign.MiddlePageDesignPressedButtonFilePath = GetAttrFilePathValue(buttonElm, "push", true, null, localDir);
                        }

                        var indexLayoutElm = elm.SelectSingleNode("./indexLayout");
                        if (indexLayoutElm != null)
                        {
                            pageDesign.IndexLayoutFilePath = GetAttrFilePathValue(indexLayoutElm, "file", true, null, currentDir);
                        }
                    }
                    return pageDesign;
                }
            }
        }

        /// <summary>
        /// FrameNodeの解析
        /// Frameタイプごとに、Frameの情報を取得する
        /// </summary>
        /// <param name="elm">解析中FrameNode</param>
        /// <param name="frameType">解析中FrameType</param>
        /// <param name="currentDir">解析中Pageのパス</param>
        /// <param name="resolution"></param>
        /// <param name="fontDesign">テキストフレームに適用するフォントデザイン</param>
        /// <returns>作成したFrame</returns>
        private Frame GetFrameFromXmlNode(XmlNode elm, FrameType frameType, string currentDir, int resolution, FontDesign fontDesign)
        {
            // Image frames get id, layout mode, order, margins and mask, and become Calendar or
            // DesignParts frames when they are not modifiable. Text frames get TextData and
            // EditTextData, whose font settings come from the font child and from fontDesign. rect
            // is optional for both kinds.
            var frame = new Frame();
            frame.Type = frameType;
            try
            {
                //## Frame矩形取得
                var rectElm = elm.SelectSingleNode("./rect");
                if (rectElm != null)
                {
                    frame.FrameRect = GetRectFromXmlNode(rectElm, resolution);
                    //角度取得と正負処理
                    int angleval = GetAttrIntValue(rectElm, "rotateangle", true, 0);
                    // Positive angles are stored as 360 minus the value; others are kept as given.
                    // For example, rotateangle 90 becomes 270, -30 stays -30 and 0 stays 0.
                    if (angleval > 0)
                    {
                        frame.Rotateangle = 360 - angleval;
                    }
                    else
                    {
                        frame.Rotateangle = angleval;
                    }
                }
                if (frameType == FrameType.Image)
                {
                    //## 以後、Frame TypeがImageの場合
                    frame.Id = GetAttrIntValue(elm, "id", false, 1); // default value is 1
                    
                    // フレーム内写真合わせ方法の取得
                    string layoutMode = GetAttrStringValue(elm, "layoutMode", false, "Fill"); // default value is "Fill"
                    // A layout mode containing | after at least one character selects tiling, with
                    // the number after the bar as the row count. For example, "Tile|3" gives Tile
                    // with TileRow 3, and the text before the bar is not checked. Any other value
                    // has to be an ImageLayoutMode name, matched case sensitively by Enum.Parse.
                    int index = layoutMode.IndexOf("|");
                    if (index > 0)
                    {// タイル指定の場合、ImageLayout,TileRow両方セットする
                        string tempStr = layoutMode.Substring(index + 1);
                        frame.ImageLayout = ImageLayoutMode.Tile;
                        frame.TileRow = Int32.Parse(tempStr);

                    }
                    else
                    {
                        frame.ImageLayout = (ImageLayoutMode)Enum.Parse(typeof(ImageLayoutMode), layoutMode);
                    }
                    frame.BgColor = GetAttrColorValue(elm, "bgcolor", true, Color.Transparent);
                    frame.Order = GetAttrIntValue(elm, "order", true, 1);

                    //# Modifiableを取得する。無いときtrue
                    //# modifiableがfalseの場合、IsCalendarを調べ、trueならcalendar、falseならデザイン部品
                    frame.Modifiable = GetAttrBoolValue(elm, "modifiable", true, true);
                    // isCalendar is read only for non-modifiable frames, so a modifiable frame is
                    // never a calendar.
                    bool isCalendar = frame.Modifiable ? false : GetAttrBoolValue(elm, "isCalendar", true, false);

                    // 装飾素材ファイル名取得
                    frame.UnmodifiableImageFileName = GetAttrStringValue(elm, "decorationFile", true, null);
                    // 装飾素材プレビューファイル名取得
                    frame.UnmodifiablePreviewImageFileName = GetAttrStringValue(elm, "decorationPreview", true, null);

                    frame.Parent = GetAttrIntValue(elm, "parent", true, 1); // default value is 1

                    // 自動レイアウト用配置スペース
                    frame.SpaceWidth = MM2Pixel(GetAttrDoubleValue(elm, "spaceWidth", true, 0), resolution);
                    frame.SpaceHeight = MM2Pixel(GetAttrDoubleValue(elm, "spaceHeight", true, 0), resolution);

                    frame.EvenLeftMargin = MM2Pixel(GetAttrDoubleValue(elm, "evenLeftMargin", true, 0), resolution);
                    frame.OddLeftMargin = MM2Pixel(GetAttrDoubleValue(elm, "oddLeftMargin", true, 0), resolution);
                    frame.TopMargin = MM2Pixel(GetAttrDoubleValue(elm, "topMargin", true, 0), resolution);
                    frame.BottomMargin = MM2Pixel(GetAttrDoubleValue(elm, "bottomMargin", true, 0), resolution);

                    // 画像マスク
                    var maskElm = elm.SelectSingleNode("./mask");
                    if (maskElm != null)
                    {
                        frame.MaskFilePath = GetAttrFilePathValue(maskElm, "file", false, null, currentDir);
                        frame.MaskPreviewFilePath = GetAttrFilePathValue(maskElm, "preview", false, null, currentDir);
                    }

                    // 写真枠・カレンダー枠・デザイン部品の判定
                    if (isCalendar)
                    {
                        frame.Type = FrameType.Calendar;
                    }
                    else if (!frame.Modifiable)
                    {
                        frame.Type = FrameType.DesignParts;
                    }
                }
                else
                {
                    //## 以後、frameTypeがtextの場合
                    var textData = new TextData();
                    frame.TextData = textData;
                    textData.FontSizeDefinition = new SerializableDictionary<int, int>();

                    var editTextData = new EditTextData();
                    textData.EditData = editTextData;
                    editTextData.Format = new StringFormat();

                    // Only designText elements carry a fixed text, which also becomes the default
                    // text. Other text frames start empty.
                    if (string.Equals(elm.Name, "designText"))
                    {
                        editTextData.Text = GetAttrStringValue(elm, "value", false, null); // デフォルト値
                        textData.DefaultText = editTextData.Text;
                    }
                    else
                    {
                        editTextData.Text = "";
                    }

                    // Optional; a missing maxCount gives 20.
                    textData.MaxCount = GetAttrIntValue(elm, "maxCount", true, 20); // default 20
                    // fontDesign has to be non-null for text frames. The callers in ReadPageFile
                    // throw before calling when none was found.
                    frame.BgColor = fontDesign.BgColor;


                    //# テキスト
                    var fontElm = elm.SelectSingleNode("./font");
                    if (fontElm == null)
                    {
                        var msg = "font element not found";
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + elm.OuterXml);
                        throw new ArgumentException(msg);
                    }

                    GetFontFromXmlNode(fontElm, textData, elm.Name, fontDesign);

                }
                
                // Both frame kinds read the optional encrypted flag last.
                frame.Encryption = GetAttrEncryptionValue(elm);

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                const string msg = "GetFrameFromXmlNode error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }

            return frame;
        }

        /// <summary>
        /// name and colors are required. antiareasing defaults to true, which selects AntiAlias.
        /// The style flags combine, so bold="true" italic="true" gives Bold | Italic.
        /// </summary>
        private void GetFontDesingFromXmlNode(XmlNode fontElm, FontDesign fontDesign)
        {
            fontDesign.FontName = GetAttrStringValue(fontElm, "name", false, null);
            fontDesign.TextColor = GetAttrColorValue(fontElm, "colors", false, Color.Black);
            fontDesign.RenderingHint = 
                GetAttrBoolValue(fontElm, "antiareasing", true, true)
                ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
            var fontStyle = FontStyle.Regular;
            if (GetAttrBoolValue(fontElm, "italic", true, false)) fontStyle |= FontStyle.Italic;
            if (GetAttrBoolValue(fontElm, "bold", true, false)) fontStyle |= FontStyle.Bold;
            if (GetAttrBoolValue(fontElm, "underline", true, false)) fontStyle |= FontStyle.Underline;
            fontDesign.FontStyle = fontStyle;
        }

        /// <summary>
        /// Reads the size table and size limits from the frame's own font element, while name,
        /// colour, rendering hint and style come from fontDesign. It then sets the alignment and
        /// asks the text controller for a fitting font size.
        /// </summary>
        private void GetFontFromXmlNode(XmlNode fontElm, TextData textData, string parentNodeName, FontDesign fontDesign)
        {
            var sizeNodeList = fontElm.SelectNodes("./sizeList/size");
            if (sizeNodeList.Count == 0)
            {
                var msg = "font size element not found in template file.";
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg + " : " + fontElm.OuterXml);
                throw new ArgumentException(msg);
            }
            foreach (XmlNode s in sizeNodeList)
            {
                var limitCount = GetAttrIntValue(s, "limitCount", false, 0);
                var value = (int)GetAttrDoubleValue(s, "value", false, 0);
                // Each size maps a limitCount to a size; the value is read as a double and
                // truncated, so 10.8 gives 10.
                textData.FontSizeDefinition.Add(limitCount, value);
            }

            textData.EditData.FontName = fontDesign.FontName;
            // The three limits are required, so their 0 defaults are never returned.
            textData.FontLimitLargeSize = (int)GetAttrDoubleValue(fontElm, "limitLargeSize", false, 0); 
            textData.FontLimitSmallSize = (int)GetAttrDoubleValue(fontElm, "limitSmallSize", false, 0);
            textData.FontChangeSizeRate = (int)GetAttrDoubleValue(fontElm, "changeSizeRate", false, 0);
            textData.EditData.Color = fontDesign.TextColor;
            textData.RenderingHint = fontDesign.RenderingHint;
            textData.EditData.FontStyle = fontDesign.FontStyle;

            //## テキスト配置（StringFormat）
            //# 横配置(Alignment)
            {
                var horizontal = GetAttrStringValue(fontElm, "horizontalAlign", true, null);
                // left, center and right are matched ignoring case. Without one, spine and
                // one-point text are centred and everything else goes left.
                if (string.Equals(horizontal, "left", StringComparison.OrdinalIgnoreCase))
                    textData.EditData.Format.Alignment = StringAlignment.Near; //左
                else if (string.Equals(horizontal, "center", StringComparison.OrdinalIgnoreCase))
                    textData.EditData.Format.Alignment = StringAlignment.Center; //中央
                else if (string.Equals(horizontal, "right", StringComparison.OrdinalIgnoreCase))
                    textData.EditData.Format.Alignment = StringAlignment.Far; //右
                else if (string.Equals(parentNodeName, "spine", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(parentNodeName, "onePointDesign", StringComparison.OrdinalIgnoreCase))
                {
                    textData.EditData.Format.Alignment = StringAlignment.Center; //中央
                }
                    
                else
                    textData.EditData.Format.Alignment = StringAlignment.Near; //左

                //# 縦配置(LineAlignment)
                horizontal = GetAttrStringValue(fontElm, "verticalAlign", true, null);
                // Without a vertical value, title text sits at the bottom and other text at the
                // top.
                if (string.Equals(horizontal, "top", StringComparison.OrdinalIgnoreCase))
                    textData.EditData.Format.LineAlignment = StringAlignment.Near; //上
                else if (string.Equals(horizontal, "center", StringComparison.OrdinalIgnoreCase))
                    textData.EditData.Format.LineAlignment = StringAlignment.Center; //中央
                else if (string.Equals(horizontal, "bottom", StringComparison.OrdinalIgnoreCase))
                    textData.EditData.Format.LineAlignment = StringAlignment.Far; //下
                else if (string.Equals(parentNodeName, "title", StringComparison.OrdinalIgnoreCase))
                    textData.EditData.Format.LineAlignment = StringAlignment.Far; //下
                else
                    textData.EditData.Format.LineAlignment = StringAlignment.Near;

                //# 縦書き設定とフォントサイズ調整

                {
                    if (string.Equals(parentNodeName, "spine", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(parentNodeName, "onePointDesign", StringComparison.OrdinalIgnoreCase))
                    {
                        // 縦書きではGDI+の挙動から90度回転された状態が設定項目となるため入れ替える
                        textData.EditData.Format.FormatFlags = StringFormatFlags.DirectionVertical;
                        // For example, horizontalAlign right and verticalAlign top on a spine end
                        // up as Alignment Near and LineAlignment Far.
                        var swap = textData.EditData.Format.Alignment;
                        var swap2 = textData.EditData.Format.LineAlignment;
                        textData.EditData.Format.Alignment = swap2;
                        textData.EditData.Format.LineAlignment = swap;
                    }
                    // SetAppropriateFontSize reports failure by returning false; the large size
                    // limit is then used as the font size.
                    if (!ControllerContainer.Instance().TextController.SetAppropriateFontSize(textData))
                    {
                        //適正なフォントサイズが見つからないときは設定される値
                        textData.EditData.FontSize = textData.FontLimitLargeSize;
                    }
                }
            }
        }

        /// <summary>
        /// All four attributes are required millimetre values. Negatives are clamped to 0 before
        /// conversion, so left -2.5 becomes x 0.
        /// </summary>
        private Rectangle GetRectFromXmlNode(XmlNode rectElm, int resolution)
        {
            var tempValue = GetAttrDoubleValue(rectElm, "left", false, 0);
            if (tempValue < 0) tempValue = 0;
            var x = MM2Pixel(tempValue, resolution);

            tempValue = GetAttrDoubleValue(rectElm, "top", false, 0);
            if (tempValue < 0) tempValue = 0;
            var y = MM2Pixel(tempValue, resolution);

            tempValue = GetAttrDoubleValue(rectElm, "width", false, 0);
            if (tempValue < 0) tempValue = 0;
            var width = MM2Pixel(tempValue, resolution);

            tempValue = GetAttrDoubleValue(rectElm, "height", false, 0);
            if (tempValue < 0) tempValue = 0;
            var height = MM2Pixel(tempValue, resolution);

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Reads the file as UTF-8 text. XmlResolver is null, so external entities and DTD
        /// references are not fetched. A missing file and every other failure, parse errors
        /// included, are logged and thrown as fatal template errors, which the callers'
        /// ServiceAppException catches rethrow unchanged.
        /// </summary>
        private XmlDocument ReadXmlFile(string fileName)
        {
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8))
                {
                xmlDoc.Load(sr);
                }
                return xmlDoc;
            }
            catch (System.Exception ex)
            {
                string msg;
                if (ex is FileNotFoundException)
                {
                    msg = $"File not found.(fileName={fileName})";
                }
                else
                {
                    msg = $"XmlFile ParseError.(fileName={fileName})";
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Shape of the TryParse methods, so GetAttrValueCore can take int.TryParse and similar
        /// methods directly.
        /// </summary>
        private delegate bool TryParseAttrValueDelegate<T>(string value, out T result);

        /// <summary>
        /// Returns the raw attribute text; the parse step never fails.
        /// </summary>
        private string GetAttrStringValue(XmlNode elementNode, string attrName, bool allowEmpty, string defalutValue)
        {
            return this.GetAttrValueCore(elementNode, attrName, allowEmpty, defalutValue,
                delegate (string attrValueText, out string textValue)
                {
                    textValue = attrValueText;
                    return true;
                });
        }
        /// <summary>
        /// A missing or empty value comes back unchanged. Any other value is combined with
        /// parentDir and made absolute; for example, "..\img\a.png" under C:\T\Sub gives
        /// C:\T\img\a.png. An absolute attribute value replaces parentDir, as Path.Combine does.
        /// </summary>
        private string GetAttrFilePathValue(XmlNode elementNode, string attrName, bool allowEmpty, string defalutValue, string parentDir)
        {
            string attrValue = this.GetAttrStringValue(elementNode, attrName, allowEmpty, defalutValue);
            if (string.IsNullOrEmpty(attrValue))
            {
                return attrValue;
            }
            return Path.GetFullPath(Path.Combine(parentDir, attrValue));
        }

        private int GetAttrIntValue(XmlNode elementNode, string attrName, bool allowEmpty, int defalutValue)
        {
            // int.TryParse rejects decimals, so order="2.5" throws here.
            return this.GetAttrValueCore(elementNode, attrName, allowEmpty, defalutValue, int.TryParse);
        }

        private double GetAttrDoubleValue(XmlNode elementNode, string attrName, bool allowEmpty, double defalutValue)
        {
            // double.TryParse uses the current culture, so the decimal separator follows the
            // machine's culture settings.
            return this.GetAttrValueCore(elementNode, attrName, allowEmpty, defalutValue, double.TryParse);
        }

        private bool GetAttrBoolValue(XmlNode elementNode, string attrName, bool allowEmpty, bool defalutValue)
        {
            // bool.TryParse accepts only true or false, in any letter case; 1 and 0 throw.
            return this.GetAttrValueCore(elementNode, attrName, allowEmpty, defalutValue, bool.TryParse);
        }

        private DateTime GetAttrDateTimeValue(XmlNode elementNode, string attrName, bool allowEmpty, DateTime defalutValue)
        {
            return this.GetAttrValueCore(elementNode, attrName, allowEmpty, defalutValue,
                delegate (string attrValueText, out DateTime dateTimeValue)
                {
                    // Accepts only this exact layout with a numeric offset, for example a value
                    // ending in +09:00. A value without an offset fails to parse and throws.
                    return DateTime.TryParseExact(attrValueText,
                                        "yyyy'-'MM'-'dd'T'HH':'mm':'sszzz",
                                        DateTimeFormatInfo.InvariantInfo,
                                        DateTimeStyles.None, out dateTimeValue);
                });
        }

        private Color GetAttrColorValue(XmlNode elementNode, string attrName, bool allowEmpty, Color defalutValue)
        {
            return this.GetAttrValueCore(elementNode, attrName, allowEmpty, defalutValue,
                delegate (string attrValueText, out Color colorValue)
                {
                    // Expects exactly three comma-separated integers, such as "255,128,0". A wrong
                    // count or a non-number fails the parse. A component outside 0 to 255 makes
                    // FromArgb throw, which is caught and reported as invalid.
                    colorValue = defalutValue;
                    try
                    {
                        var rgb = attrValueText.Split(',');
                        if (rgb.Length != 3) return false;
                        int r = int.Parse(rgb[0]);
                        int g = int.Parse(rgb[1]);
                        int b = int.Parse(rgb[2]);
                        colorValue = Color.FromArgb(r, g, b);
                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.ToString());
                        return false;
                    }
                });
        }

        private T GetAttrEnumValue<T>(XmlNode elementNode, string attrName, bool allowEmpty, T defalutValue, Type enumType)
        {
            return this.GetAttrValueCore(elementNode, attrName, allowEmpty, defalutValue,
                delegate (string attrValueText, out T enumValue)
                {
                    try
                    {
                        // Parsed ignoring case. Enum.Parse also accepts a numeric string.
                        enumValue = (T)Enum.Parse(enumType, attrValueText, true);
                    }
                    catch (System.Exception ex)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.Message);
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.ToString());
                        enumValue = defalutValue;
                        return false;
                    }
                    return true;
                });
        }

        /// <summary>
        /// Shared rules for every attribute read. A missing or empty attribute returns the default
        /// when allowEmpty is true and throws otherwise. A present value has to parse, or it throws
        /// whatever allowEmpty says. For example, GetAttrIntValue(n, "order", true, 1) returns 1
        /// with no attribute, 3 for order="3", and throws for order="x".
        /// </summary>
        private T GetAttrValueCore<T>(XmlNode elementNode, string attrName, bool allowEmpty, T defalutValue, TryParseAttrValueDelegate<T> parseFunc)
        {
            var value = defalutValue;
            string attrValueString = null;

            // The lookup needs an element node, since only elements have an Attributes collection.
            var attrNode = elementNode.Attributes.GetNamedItem(attrName);
            if (attrNode != null && !string.IsNullOrEmpty(attrNode.Value))
            {
                attrValueString = attrNode.Value;
            }
            else if (!allowEmpty)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"attibute({attrName}) does not allow empty value. : {elementNode.OuterXml}");
                throw new ArgumentException("Attribute does not allow empty value.");
            }

            if (!string.IsNullOrEmpty(attrValueString))
            {
                if (!parseFunc(attrValueString, out value))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"attibute({attrName}) value is invalid. : {elementNode.OuterXml}");
                    throw new ArgumentException("Value type is invalid.");
                }
            }

            return value;
        }

        /// <summary>
        /// Reads the optional encrypted flag, false when absent. A value that is not true or false
        /// becomes a fatal template error.
        /// </summary>
        private bool GetAttrEncryptionValue(XmlNode xmlNode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            bool retVal = false;
            string attrName = "encrypted";
            bool allowEmpty = true;
            bool defalutValue = false;

            try
            {

                retVal = GetAttrBoolValue(xmlNode, attrName, allowEmpty, defalutValue);
            }
            catch (System.Exception ex)
            {
                string msg = "GetAttrEncryptionValue error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
            return retVal;
        }

        /// <summary>
        /// The converted value is rounded half away from zero, so 2.5 gives 3 and -2.5 gives -3,
        /// then converted to int.
        /// </summary>
        private int MM2Pixel(double mValue, int resolution)
        {
            var result = UnitConverter.MM2Pixel(mValue, resolution);
            return System.Convert.ToInt32(System.Math.Round(result, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Inserts the frame before the first frame with a lower LayerIndex, keeping the list in
        /// non-increasing layer order. A new frame goes after existing frames of the same layer;
        /// for example, layers [5, 3, 0] plus a 3 give [5, 3, 3 (new), 0]. Returns the same list it
        /// was given.
        /// </summary>
        private FrameList<Frame> addFrameList(FrameList<Frame> frameList, Frame newFrame)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
                bool flg = false;
                for (int i = 0; i < frameList.Count; i++)
                {
                    if (frameList[i].LayerIndex < newFrame.LayerIndex)
                    {
                        frameList.Insert(i, newFrame);
                        return frameList;
                    }
                }

                if (!flg)
                {
                    frameList.Add(newFrame);
                }

                return frameList;
            }
            catch (SystemException sEx)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, sEx.Message, sEx);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Finish);
            }
        }
        
        /// <summary>
        /// Reads one-point design entries. A yearText entry takes its styles from the n-th
        /// yearTextList, and an icon entry from the n-th iconList, where n counts earlier entries
        /// of the same type. For example, entries icon, yearText, icon use iconList 0, yearTextList
        /// 0 and iconList 1. Returns null when onePointDesignList is missing.
        /// </summary>
        private List<OnePointDesign> ReadOnePointDesignInfoFile(string onePointDesignPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, $"ReadOnePointDesignInfoFile [{onePointDesignPath}]");

            try
            {
                var resultList = new List<OnePointDesign>();

                var xmlDoc = ReadXmlFile(onePointDesignPath);
                if (!StringComparer.Ordinal.Equals(xmlDoc.DocumentElement.Name, "onePointDesignInfo"))
                {
                    string msg = $"invalid onePointDesign root element (filePath=[{onePointDesignPath}])";
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, msg);
                    throw new ArgumentException(msg);
                }

                var designNode = xmlDoc.DocumentElement;

                var categoryNode = designNode.SelectSingleNode("./onePointDesignList");
                if (categoryNode != null)
                {
                    var listNodeList = categoryNode.SelectNodes("./onePointDesign");
                    if (listNodeList.Count > 0)
                    {
                        var countYearText = 0;
                        var countIcon = 0;
                        foreach (XmlNode on in listNodeList)
                        {                           
                            //一箇所で囲んでOnePointDesignの格納処理を行う
                            var opd = new OnePointDesign();

                            opd.Id = GetAttrIntValue(on, "id", false, 0);
                            var onePointDesignType = GetAttrStringValue(on, "type", false, null);
                            // The type is compared ordinally, so yearText and icon must match
                            // exactly. An entry of any other type is added with only its id.
                            if (string.Equals(onePointDesignType, "yearText"))
                            {
                                //ワンポイントデザインのタイプが年テキストのとき
                                opd.Type = (OnePointDesignType)Enum.Parse(typeof(OnePointDesignType), "YearText");

                                // The style lists are siblings of the entries, inside
                                // onePointDesignList.
                                var onePointDesignYearStyleListNode = categoryNode.SelectNodes("./yearTextList");
                                if (onePointDesignYearStyleListNode.Count > 0)
                                {
                                    var oneYearPointStyle = new List<int>();
                                    var targetYearTextList = onePointDesignYearStyleListNode.Item(countYearText);

                                    //年テキストのスタイルをひとつずつ調べる
                                    foreach (XmlNode ns in targetYearTextList)
                                    {
                                        var styleValue = GetAttrIntValue(ns, "style", false, 0);
                                        oneYearPointStyle.Add(styleValue);
                                    }
                                    opd.YearTextStyleList = oneYearPointStyle;
                                    countYearText++;
                                }
                            }
                            else if (string.Equals(onePointDesignType, "icon"))
                            {
                                //ワンポイントデザインのタイプがアイコンのとき
                                opd.Type = (OnePointDesignType)Enum.Parse(typeof(OnePointDesignType), "Icon");
                                 
                                var onePointDesignIconListNode = categoryNode.SelectNodes("./iconList");
                                if (onePointDesignIconListNode.Count > 0)
                                {
                                    var oneIconPointStyle = new List<KeyValuePair<string, string>>();
                                    var targetIconTextList = onePointDesignIconListNode.Item(countIcon);

                                    //アイコンのスタイルをひとつずつ調べる
                                    foreach (XmlNode ns in targetIconTextList)
                                    {
                                        // Each icon child contributes a pair of its name and its
                                        // image path; the image path is kept as written and is not
                                        // resolved to a full path.
                                        var tmpName = GetAttrStringValue(ns, "name", false, "");
                                        var tmpPath = GetAttrStringValue(ns, "imagePath", false, "");
                                        var styleKeyValue = new KeyValuePair<string, string>(tmpName, tmpPath);
                                        oneIconPointStyle.Add(styleKeyValue);
                                    }
                                    opd.IconStyleList = oneIconPointStyle;
                                    countIcon++;

                                }
                            }

                            resultList.Add(opd);
                        }

                    }
                }
                else
                {
                    return null;
                }
                return resultList;
            }
            catch (ServiceAppException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, $"OnePointDesignInfoFile read error. file={onePointDesignPath}");
                throw;
            }
            catch (System.Exception ex)
            {
                var msg = $"OnePointDesignInfoFile read error. file={onePointDesignPath}";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Visits every page of every template in the list, passing along the template's
        /// auto-layout folder.
        /// </summary>
        private void ReadSquareFrame(TemplateList templateList)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("ReadSquareFrame Id:{0}", templateList.ProductData.Id));

                templateList.TemplateDataList.ForEach(t =>
                {
                    t.PageList.ForEach(p =>
                    {
                        ReadSquareFrameInner(t.AutoLayoutFolderPath, p);
                    });
                });

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                const string msg = "ReadSquareFrame read error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg, ex);
            }
        }

        /// <summary>
        /// Flags the image frames that the page's auto-layout file marks with form="square",
        /// matched by id. The file is read only when the page has at least one image frame whose
        /// rect is already square. Path.Combine returns AutoLayoutFilePath itself when it is
        /// absolute, as it is after GetAttrFilePathValue.
        /// </summary>
        private void ReadSquareFrameInner(string autoLayoutFolderPath, Page page)
        {
            //自動レイアウトファイルが設定されていなければしない
            if (string.IsNullOrEmpty(page.AutoLayoutFilePath)) return;

            string autoLayoutFilePath = Path.Combine(autoLayoutFolderPath, page.AutoLayoutFilePath);
            if (!File.Exists(autoLayoutFilePath))
                return;

            //画像枠のみ
            var imageFrameList = page.FrameList.FindAll(f => f.Type == FrameType.Image);
            //変形していない、元々の四角のフレームがなければ飛ばす
            if (!imageFrameList.Exists(f => f.FrameRect.Width == f.FrameRect.Height))
                return;

            var xmlDoc = ReadXmlFile(autoLayoutFilePath);

            // Expects a pageTemplate root with a frames child; each child of frames is checked for
            // the square form.
            var framesNode = xmlDoc.SelectSingleNode("/pageTemplate/frames");

            foreach (XmlNode frameNode in framesNode.ChildNodes)
            {
                string form = GetAttrStringValue(frameNode, "form", true, null);
                if (!string.IsNullOrEmpty(form) && form.Equals("square", StringComparison.OrdinalIgnoreCase))
                {
                    // id is required on square frames, so the -1 default is never returned. An id
                    // with no matching image frame is only logged.
                    int id = GetAttrIntValue(frameNode, "id", false, -1);
                    var frame = imageFrameList.FirstOrDefault(f => f.Id == id);
                    if (frame == null)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Warn, string.Format("NotFound frame.id:{0}", id));
                    }
                    else
                    {
                        frame.IsSquareFrame = true;
                    }                    
                }
            }
        }

    }
}
