using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.ComponentModel;

	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class LogQueryXml {
		
		private LogQueryXmlResCountXml resCountXmlField;
		
		private LogTypeInfoXml[] logTypeInfoXmlField;
		
		private System.Guid[] lstDevUIDField;
        private System.Guid[] lstDevUIDforAllChField;
		
		private uint nStatusField;
		
		private uint nTimeTypeField;
		
		private bool bLocalTimeField;
		
		private int startDayField;
		
		private LogQueryXmlTIME_START tIME_STARTField;
		
		private int endDayField;
		
		private LogQueryXmlTIME_END tIME_ENDField;
		
		private uint nResStartIndexField;
		
		private short nResCountField;
		
		private string strKeywordField;
		
		private uint nKeywordField;
		
		private string strUserField;
		
		private bool bReportField;
		
		private bool bHistoryField;
		
		private string nLogUIDField;
		
		private bool bLogBackupField;
		
		private string strLogBackupFileNameField;
		
		private string strLogBackupFilePathField;
        
        public LogQueryXmlResCountXml ResCountXml {
			get {
				return this.resCountXmlField;
			}
			set {
				this.resCountXmlField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("LogTypeInfoXml")]
		public LogTypeInfoXml[] LogTypeInfoXml {
			get {
				return this.logTypeInfoXmlField;
			}
			set {
				this.logTypeInfoXmlField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("lstDevUID")]
		public System.Guid[] lstDevUID {
			get {
				return this.lstDevUIDField;
			}
			set {
				this.lstDevUIDField = value;
			}
		}

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lstDevUIDforAllCh")]
        public System.Guid[] lstDevUIDforAllCh
        {
            get
            {
                return this.lstDevUIDforAllChField;
            }
            set
            {
                this.lstDevUIDforAllChField = value;
            }
        }
		
		/// <remarks/>
		public uint nStatus {
			get {
				return this.nStatusField;
			}
			set {
				this.nStatusField = value;
			}
		}
		
		/// <remarks/>
		public uint nTimeType {
			get {
				return this.nTimeTypeField;
			}
			set {
				this.nTimeTypeField = value;
			}
		}
		
		/// <remarks/>
		public bool bLocalTime {
			get {
				return this.bLocalTimeField;
			}
			set {
				this.bLocalTimeField = value;
			}
		}
		
		/// <remarks/>
		public int StartDay {
			get {
				return this.startDayField;
			}
			set {
				this.startDayField = value;
			}
		}
		
		/// <remarks/>
		public LogQueryXmlTIME_START TIME_START {
			get {
				return this.tIME_STARTField;
			}
			set {
				this.tIME_STARTField = value;
			}
		}
		
		/// <remarks/>
		public int EndDay {
			get {
				return this.endDayField;
			}
			set {
				this.endDayField = value;
			}
		}
		
		/// <remarks/>
		public LogQueryXmlTIME_END TIME_END {
			get {
				return this.tIME_ENDField;
			}
			set {
				this.tIME_ENDField = value;
			}
		}
		
		/// <remarks/>
		public uint nResStartIndex {
			get {
				return this.nResStartIndexField;
			}
			set {
				this.nResStartIndexField = value;
			}
		}
		
		/// <remarks/>
		public short nResCount {
			get {
				return this.nResCountField;
			}
			set {
				this.nResCountField = value;
			}
		}
		
		/// <remarks/>
		public string strKeyword {
			get {
				return this.strKeywordField;
			}
			set {
				this.strKeywordField = value;
			}
		}
		
		/// <remarks/>
		public uint nKeyword {
			get {
				return this.nKeywordField;
			}
			set {
				this.nKeywordField = value;
			}
		}
		
		/// <remarks/>
		public string strUser {
			get {
				return this.strUserField;
			}
			set {
				this.strUserField = value;
			}
		}
		
		/// <remarks/>
		public bool bReport {
			get {
				return this.bReportField;
			}
			set {
				this.bReportField = value;
			}
		}
		
		/// <remarks/>
		public bool bHistory {
			get {
				return this.bHistoryField;
			}
			set {
				this.bHistoryField = value;
			}
		}
		
		/// <remarks/>
		public string nLogUID {
			get {
				return this.nLogUIDField;
			}
			set {
				this.nLogUIDField = value;
			}
		}
		
		/// <remarks/>
		public bool bLogBackup {
			get {
				return this.bLogBackupField;
			}
			set {
				this.bLogBackupField = value;
			}
		}
		
		/// <remarks/>
		public string strLogBackupFileName {
			get {
				return this.strLogBackupFileNameField;
			}
			set {
				this.strLogBackupFileNameField = value;
			}
		}
		
		/// <remarks/>
		public string strLogBackupFilePath {
			get {
				return this.strLogBackupFilePathField;
			}
			set {
				this.strLogBackupFilePathField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType=true)]
	public partial class LogQueryXmlResCountXml {
		
		private uint nTypeField;
		
		private uint nCountField;

        private uint nNewCountField;
		
		/// <remarks/>
		public uint nType {
			get {
				return this.nTypeField;
			}
			set {
				this.nTypeField = value;
			}
		}
		
		/// <remarks/>
		public uint nCount {
			get {
				return this.nCountField;
			}
			set {
				this.nCountField = value;
			}
        }

        /// <remarks/>
        public uint nNewCount
        {
            get
            {
                return this.nNewCountField;
            }
            set
            {
                this.nNewCountField = value;
            }
        }

	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class LogTypeInfoXml {
		
		private uint nTypeField;
		
		/// <remarks/>
		public uint nType {
			get {
				return this.nTypeField;
			}
			set {
				this.nTypeField = value;
			}
		}
	}

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class LogQueryXmlDoc
    {

        private LogQueryXmlItem[] logQueryXmlItemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LogQueryXmlItem")]
        public LogQueryXmlItem[] LogQueryXmlItem
        {
            get
            {
                return this.logQueryXmlItemField;
            }
            set
            {
                this.logQueryXmlItemField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class LogQueryXmlItem
    {

        private int indexField;

        private string strNameField;

        private LogQueryXml logQueryXmlField;

        /// <remarks/>
        public int Index
        {
            get
            {
                return this.indexField;
            }
            set
            {
                this.indexField = value;
            }
        }

        /// <remarks/>
        public string strName
        {
            get
            {
                return this.strNameField;
            }
            set
            {
                this.strNameField = value;
            }
        }

        /// <remarks/>
        public LogQueryXml LogQueryXml
        {
            get
            {
                return this.logQueryXmlField;
            }
            set
            {
                this.logQueryXmlField = value;
            }
        }
    }

	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType=true)]
	public partial class LogQueryXmlTIME_START {
		
		private int yearField;
		
		private int monthField;
		
		private int dayField;
		
		private int hourField;
		
		private int minuteField;
		
		private int secondField;
		
		private int dstField;
		
		/// <remarks/>
		public int Year {
			get {
				return this.yearField;
			}
			set {
				this.yearField = value;
			}
		}
		
		/// <remarks/>
		public int Month {
			get {
				return this.monthField;
			}
			set {
				this.monthField = value;
			}
		}
		
		/// <remarks/>
		public int Day {
			get {
				return this.dayField;
			}
			set {
				this.dayField = value;
			}
		}
		
		/// <remarks/>
		public int Hour {
			get {
				return this.hourField;
			}
			set {
				this.hourField = value;
			}
		}
		
		/// <remarks/>
		public int Minute {
			get {
				return this.minuteField;
			}
			set {
				this.minuteField = value;
			}
		}
		
		/// <remarks/>
		public int Second {
			get {
				return this.secondField;
			}
			set {
				this.secondField = value;
			}
		}
		
		/// <remarks/>
		public int Dst {
			get {
				return this.dstField;
			}
			set {
				this.dstField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType=true)]
	public partial class LogQueryXmlTIME_END {
		
		private int yearField;
		
		private int monthField;
		
		private int dayField;
		
		private int hourField;
		
		private int minuteField;
		
		private int secondField;
		
		private int dstField;
		
		/// <remarks/>
		public int Year {
			get {
				return this.yearField;
			}
			set {
				this.yearField = value;
			}
		}
		
		/// <remarks/>
		public int Month {
			get {
				return this.monthField;
			}
			set {
				this.monthField = value;
			}
		}
		
		/// <remarks/>
		public int Day {
			get {
				return this.dayField;
			}
			set {
				this.dayField = value;
			}
		}
		
		/// <remarks/>
		public int Hour {
			get {
				return this.hourField;
			}
			set {
				this.hourField = value;
			}
		}
		
		/// <remarks/>
		public int Minute {
			get {
				return this.minuteField;
			}
			set {
				this.minuteField = value;
			}
		}
		
		/// <remarks/>
		public int Second {
			get {
				return this.secondField;
			}
			set {
				this.secondField = value;
			}
		}
		
		/// <remarks/>
		public int Dst {
			get {
				return this.dstField;
			}
			set {
				this.dstField = value;
			}
		}
	}
