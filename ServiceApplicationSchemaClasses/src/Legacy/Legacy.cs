namespace ServiceApplication.SchemaClasses.Legacy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AccountingLog
    {
        private CommonInfo commonInfoField;

        private BookInfo bookInfoField;

        private CommentInfo commentInfoField;

        private StampInfo stampInfoField;

        private StorageInfo storageInfoField;

        /// <remarks/>
        public CommonInfo CommonInfo
        {
            get
            {
                return this.commonInfoField;
            }
            set
            {
                this.commonInfoField = value;
            }
        }

        /// <remarks/>
        public BookInfo BookInfo
        {
            get
            {
                return this.bookInfoField;
            }
            set
            {
                this.bookInfoField = value;
            }
        }

        /// <remarks/>
        public CommentInfo CommentInfo
        {
            get
            {
                return this.commentInfoField;
            }
            set
            {
                this.commentInfoField = value;
            }
        }

        /// <remarks/>
        public StampInfo StampInfo
        {
            get
            {
                return this.stampInfoField;
            }
            set
            {
                this.stampInfoField = value;
            }
        }

        /// <remarks/>
        public StorageInfo StorageInfo
        {
            get
            {
                return this.storageInfoField;
            }
            set
            {
                this.storageInfoField = value;
            }
        }
    }

    /// <summary>
    /// CommonInfo
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CommonInfo
    {
        private string venderCodeField;

        private int helperIDField;

        private int accountingHelperIDField;

        private string logKindField;

        private string tSCodeField;

        private string shopCodeField;

        private string hostIDField;

        private string orderNumberField;

        private string serviceIDField;

        private string sizeNameField;

        private int totalPrintCntField;

        private string terminalIdField;

        private string startOrderDateTimeField;

        private string decideOrderDateTimeField;

        private string transferOrderDateTimeField;

        private int printCountField;

        private int pageField;

        private int executeModeField;

        private string inputInfoField;

        private int reorderField;

        private string serviceNameField;

        private string versionField;

        private string pCNameField;

        private string mACAddressField;
     
        /// <remarks/>
        public string VenderCode
        {
            get
            {
                return this.venderCodeField;
            }
            set
            {
                this.venderCodeField = value;
            }
        }

        /// <remarks/>
        public int HelperID
        {
            get
            {
                return this.helperIDField;
            }
            set
            {
                this.helperIDField = value;
            }
        }

        /// <remarks/>
        public int AccountingHelperID
        {
            get
            {
                return this.accountingHelperIDField;
            }
            set
            {
                this.accountingHelperIDField = value;
            }
        }

        /// <remarks/>
        public string LogKind
        {
            get
            {
                return this.logKindField;
            }
            set
            {
                this.logKindField = value;
            }
        }

        /// <remarks/>
        public string TSCode
        {
            get
            {
                return this.tSCodeField;
            }
            set
            {
                this.tSCodeField = value;
            }
        }

        /// <remarks/>
        public string ShopCode
        {
            get
            {
                return this.shopCodeField;
            }
            set
            {
                this.shopCodeField = value;
            }
        }

        /// <remarks/>
        public string HostID
        {
            get
            {
                return this.hostIDField;
            }
            set
            {
                this.hostIDField = value;
            }
        }

        /// <remarks/>
        public string OrderNumber
        {
            get
            {
                return this.orderNumberField;
            }
            set
            {
                this.orderNumberField = value;
            }
        }

        /// <remarks/>
        public string ServiceID
        {
            get
            {
                return this.serviceIDField;
            }
            set
            {
                this.serviceIDField = value;
            }
        }

        /// <remarks/>
        public string SizeName
        {
            get
            {
                return this.sizeNameField;
            }
            set
            {
                this.sizeNameField = value;
            }
        }

        /// <remarks/>
        public int TotalPrintCnt
        {
            get
            {
                return this.totalPrintCntField;
            }
            set
            {
                this.totalPrintCntField = value;
            }
        }

        /// <remarks/>
        public string TerminalId
        {
            get
            {
                return this.terminalIdField;
            }
            set
            {
                this.terminalIdField = value;
            }
        }

        /// <remarks/>
        public string StartOrderDateTime
        {
            get
            {
                return this.startOrderDateTimeField;
            }
            set
            {
                this.startOrderDateTimeField = value;
            }
        }

        /// <remarks/>
        public string DecideOrderDateTime
        {
            get
            {
                return this.decideOrderDateTimeField;
            }
            set
            {
                this.decideOrderDateTimeField = value;
            }
        }

        /// <remarks/>
        public string TransferOrderDateTime
        {
            get
            {
                return this.transferOrderDateTimeField;
            }
            set
            {
                this.transferOrderDateTimeField = value;
            }
        }

        /// <remarks/>
        public int PrintCount
        {
            get
            {
                return this.printCountField;
            }
            set
            {
                this.printCountField = value;
            }
        }

        /// <remarks/>
        public int Page
        {
            get
            {
                return this.pageField;
            }
            set
            {
                this.pageField = value;
            }
        }

        /// <remarks/>
        public int ExecuteMode
        {
            get
            {
                return this.executeModeField;
            }
            set
            {
                this.executeModeField = value;
            }
        }

        /// <remarks/>
        public string InputInfo
        {
            get
            {
                return this.inputInfoField;
            }
            set
            {
                this.inputInfoField = value;
            }
        }

        /// <remarks/>
        public int Reorder
        {
            get
            {
                return this.reorderField;
            }
            set
            {
                this.reorderField = value;
            }
        }

        /// <remarks/>
        public string ServiceName
        {
            get
            {
                return this.serviceNameField;
            }
            set
            {
                this.serviceNameField = value;
            }
        }

        /// <remarks/>
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        /// <remarks/>
        public string PCName
        {
            get
            {
                return this.pCNameField;
            }
            set
            {
                this.pCNameField = value;
            }
        }

        /// <remarks/>
        public string MACAddress
        {
            get
            {
                return this.mACAddressField;
            }
            set
            {
                this.mACAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DecimalItem
    {
        private decimal valueField;

        private string fontStyleField;

        /// <remarks/>
        public decimal Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public string FontStyle
        {
            get
            {
                return this.fontStyleField;
            }
            set
            {
                this.fontStyleField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IntItem
    {
        private int valueField;

        private string fontStyleField;

        /// <remarks/>
        public int Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public string FontStyle
        {
            get
            {
                return this.fontStyleField;
            }
            set
            {
                this.fontStyleField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
	public class StringItem
	{
        private string valueField;

        private string fontStyleField;

		/// <remarks/>
		public string Value
		{
			get
			{
                return this.valueField;
			}
			set
			{
                this.valueField = value;
			}
		}

        /// <remarks/>
        public string FontStyle
        {
            get
            {
                return this.fontStyleField;
            }
            set
            {
                this.fontStyleField = value;
            }
        }
	}
}
