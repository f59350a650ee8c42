/*
 * Holds data shared across the service: a product's print settings, a list of people with a layout
 * flag, and the settings the application started with. When ProductData is serialized with
 * XmlSerializer, ServiceDir is left out, and IsLabProduct is derived from the printer name.
 * BootData keeps the start mode along with order and file paths. It also derives two flags from
 * that mode through IsBootE6 and IsBootWithImageXmlFile.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Data
{
    public class ProductData
    {
        private const string LABO_PRINTER = "LabOutput";

        /// <summary>
        /// Excluded from XML serialization, so a ProductData read from XML has this null until it
        /// is set.
        /// </summary>
        [XmlIgnore]
        public string ServiceDir { get; set; }
        public string Name { get; set; }
        public string Id { get; set; }
        public string ServiceId { get; set; }
        public string HelperId { get; set; }
        public string StepId { get; set; }
        public string PrinterName { get; set; }
        public Int32 Resolution { get; set; }
        public Boolean IsMultiImageLayout { get; set; }
        public Boolean IsCalendar { get; set; }
        public PrintSide PrintSide { get; set; }
        public Boolean IsTreatFrontForMiddle { get; set; }
        public Boolean HasTitlePage { get; set; }
        public Boolean HasColophonPage { get; set; }
        public SizeInfo SizeInfo { get; set; }
        public List<TemplateList> TemplateList { get; set; }

        /// <summary>
        /// True only when PrinterName equals "LabOutput" exactly, case included; a null printer
        /// name gives false.
        /// </summary>
        public Boolean IsLabProduct
        {
            get
            {
                return this.PrinterName == LABO_PRINTER;
            }
        }
    }

    public class PersonSummary
    {
        private Boolean _allowPersonalizedLayout = false;

        /// <summary>
        /// Starts as an empty list, but the setter accepts null, so the getter can return null.
        /// </summary>
        private List<Person> _personList = new List<Person>();
        

        public List<Person> PersonList
        {
            get { return _personList; }
            set { _personList = value; }
        }

        public Boolean AllowPersonalizedLayout
        {
            get { return _allowPersonalizedLayout; }
            set { _allowPersonalizedLayout = value; }
        }
    }

    public class BootData
    {
        /// <summary>
        /// Start mode of the application; the two derived properties below group these values.
        /// </summary>
        public enum BootMode
        {
            Self,
            ContinueOrder,
            StaffOperation,
            Resume,
            Reorder,
            OFFLINE,
            REAL_TIME,
            COMMERCIAL
        };

        /// <summary>
        /// Start-up argument strings; each one begins with PARAMETER_MARK.
        /// </summary>
        public const string STAFFSACTIONMODE_PARAMETER = "/STAFFPRINT";
        //起動時に指定されたパラメータの区切り文字
        public const char PARAMETER_MARK = '/';
        //起動モードセルフを表す起動時パラメータ
        public const string SELFMODE_PARAMETER = "/SELF";

        //起動モード
        private BootMode _serviceBootMode = BootMode.Self;
        /// <summary>
        /// Defaults are Self mode, language "0" and empty boot and order paths, while the price,
        /// zip and order file name fields start as null.
        /// </summary>
        public  BootMode ServiceBootMode
        {
            get { return this._serviceBootMode;}
            set { this._serviceBootMode = value;}
        }

        private string _bootFilePath = string.Empty;
        public  string BootFilePath
        {
            get { return this._bootFilePath;}
            set { this._bootFilePath = value;}
        }
        private string _languageID = "0";
        public string LanguageID
        {
            get { return this._languageID; }
            set { this._languageID = value; }
        }
        
        private string _orderFolderPath  = string.Empty;
        public  string OrderFolderPath
        {
            get { return this._orderFolderPath;}
            set { this._orderFolderPath = value;}
        }
        private string _orderFilePath  = string.Empty;
        public  string OrderFilePath
        {
            get { return this._orderFilePath; }
            set { this._orderFilePath = value; }
        }


        public string ProductType { get; set; }

        /// <summary>
        /// True for Reorder, Resume and StaffOperation; Self, ContinueOrder, OFFLINE, REAL_TIME and
        /// COMMERCIAL give false.
        /// </summary>
        public bool IsBootE6
        {
            get
            {
                if (ServiceBootMode == BootMode.Reorder
                    || ServiceBootMode == BootMode.Resume
                    || ServiceBootMode == BootMode.StaffOperation)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Covers the same three modes as IsBootE6 plus ContinueOrder, so every mode where IsBootE6
        /// is true also returns true here.
        /// </summary>
        public bool IsBootWithImageXmlFile
        {
            get
            {
                return (ServiceBootMode == BootMode.ContinueOrder
                        || ServiceBootMode == BootMode.StaffOperation
                        || ServiceBootMode == BootMode.Reorder
                        || ServiceBootMode == BootMode.Resume);
            }
        }
        /// <summary>
        /// Both flags default to false and are only stored here; nothing in this class reads them.
        /// </summary>
        private Boolean _isStaffSanction = false;
        public Boolean IsStaffSanction
        {
            get { return _isStaffSanction; }
            set { _isStaffSanction = value; }
        }
        private Boolean _isAddOrder = false;
        public Boolean IsAddOrder
        { 
            get { return _isAddOrder; }
            set { _isAddOrder = value; }
        }
        public string BindingType { get; set; }


        private string _priceInfoPath;
        public string PriceInfoPath
        {
            get { return _priceInfoPath; }
            set { _priceInfoPath = value; }
        }
        private string _zipSaveDir;
        public string ZipSaveDir
        {
            get { return _zipSaveDir; }
            set { _zipSaveDir = value; }
        }
        private string _orderFileName;
        public string OrderFileName
        {
            get { return _orderFileName; }
            set { _orderFileName = value; }
        }
        private string _zipSavePassword;
        public string ZipSavePassword
        {
            get { return _zipSavePassword; }
            set { _zipSavePassword = value; }
        }
    }

}
