namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    /// <remarks/>
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Comunmech")]
    public class Comunmech : BusinessModel {
        
        private decimal comunMechNbrField;
        
        private bool comunMechNbrFieldSpecified;
        
        private decimal partyNbrField;
        
        private bool partyNbrFieldSpecified;
        
        private string comunMechTypCdField;
        
        private string comunMechLocTypCdField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private string filterField;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        private Elecaddr[] elecaddrField;

        private Postaddr[] postaddrField;
        
        private Telcom[] telcomField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal comunMechNbr {
            get {
                return this.comunMechNbrField;
            }
            set {
                this.comunMechNbrField = value;
                this.RaisePropertyChanged("comunMechNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool comunMechNbrSpecified {
            get {
                return this.comunMechNbrFieldSpecified;
            }
            set {
                this.comunMechNbrFieldSpecified = value;
                this.RaisePropertyChanged("comunMechNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal partyNbr {
            get {
                return this.partyNbrField;
            }
            set {
                this.partyNbrField = value;
                this.RaisePropertyChanged("partyNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyNbrSpecified {
            get {
                return this.partyNbrFieldSpecified;
            }
            set {
                this.partyNbrFieldSpecified = value;
                this.RaisePropertyChanged("partyNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string comunMechTypCd {
            get {
                return this.comunMechTypCdField;
            }
            set {
                this.comunMechTypCdField = value;
                this.RaisePropertyChanged("comunMechTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string comunMechLocTypCd {
            get {
                return this.comunMechLocTypCdField;
            }
            set {
                this.comunMechLocTypCdField = value;
                this.RaisePropertyChanged("comunMechLocTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
                this.RaisePropertyChanged("filter");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opIndSpecified {
            get {
                return this.opIndFieldSpecified;
            }
            set {
                this.opIndFieldSpecified = value;
                this.RaisePropertyChanged("opIndSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("elecaddr", Order=9)]
        public Elecaddr[] elecaddr {
            get {
                return this.elecaddrField;
            }
            set {
                this.elecaddrField = value;
                this.RaisePropertyChanged("elecaddr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("postaddr", Order=10)]
        public Postaddr[] postaddr {
            get {
                return this.postaddrField;
            }
            set {
                this.postaddrField = value;
                this.RaisePropertyChanged("postaddr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("telcom", Order=11)]
        public Telcom[] telcom {
            get {
                return this.telcomField;
            }
            set {
                this.telcomField = value;
                this.RaisePropertyChanged("telcom");
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Acsprofdet")]
    public class Acsprofdet : BusinessModel {
        
        private decimal acsProfNbrField;
        
        private bool acsProfNbrFieldSpecified;
        
        private decimal comunMechNbrField;
        
        private bool comunMechNbrFieldSpecified;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private string filterField;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        private Acsprof acsprofField;
        
        private Comunmech comunmechField;
        
        private Party partyField;
        
        private Ownracsprof ownracsprofField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal acsProfNbr {
            get {
                return this.acsProfNbrField;
            }
            set {
                this.acsProfNbrField = value;
                this.RaisePropertyChanged("acsProfNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acsProfNbrSpecified {
            get {
                return this.acsProfNbrFieldSpecified;
            }
            set {
                this.acsProfNbrFieldSpecified = value;
                this.RaisePropertyChanged("acsProfNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal comunMechNbr {
            get {
                return this.comunMechNbrField;
            }
            set {
                this.comunMechNbrField = value;
                this.RaisePropertyChanged("comunMechNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool comunMechNbrSpecified {
            get {
                return this.comunMechNbrFieldSpecified;
            }
            set {
                this.comunMechNbrFieldSpecified = value;
                this.RaisePropertyChanged("comunMechNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
                this.RaisePropertyChanged("filter");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opIndSpecified {
            get {
                return this.opIndFieldSpecified;
            }
            set {
                this.opIndFieldSpecified = value;
                this.RaisePropertyChanged("opIndSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Acsprof acsprof {
            get {
                return this.acsprofField;
            }
            set {
                this.acsprofField = value;
                this.RaisePropertyChanged("acsprof");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Comunmech comunmech {
            get {
                return this.comunmechField;
            }
            set {
                this.comunmechField = value;
                this.RaisePropertyChanged("comunmech");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Party party {
            get {
                return this.partyField;
            }
            set {
                this.partyField = value;
                this.RaisePropertyChanged("party");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Ownracsprof ownracsprof {
            get {
                return this.ownracsprofField;
            }
            set {
                this.ownracsprofField = value;
                this.RaisePropertyChanged("ownracsprof");
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Party")]
    public class Party : BusinessModel {
        
        private decimal partyNbrField;
        
        private bool partyNbrFieldSpecified;
        
        private string partyTypCdField;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal partyNbr {
            get {
                return this.partyNbrField;
            }
            set {
                this.partyNbrField = value;
                this.RaisePropertyChanged("partyNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partyNbrSpecified {
            get {
                return this.partyNbrFieldSpecified;
            }
            set {
                this.partyNbrFieldSpecified = value;
                this.RaisePropertyChanged("partyNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string partyTypCd {
            get {
                return this.partyTypCdField;
            }
            set {
                this.partyTypCdField = value;
                this.RaisePropertyChanged("partyTypCd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opIndSpecified {
            get {
                return this.opIndFieldSpecified;
            }
            set {
                this.opIndFieldSpecified = value;
                this.RaisePropertyChanged("opIndSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Rqstracsprof")]
    public class Rqstracsprof : BusinessModel {
        
        private decimal acsProfNbrField;
        
        private bool acsProfNbrFieldSpecified;
        
        private decimal rqstrNbrField;
        
        private bool rqstrNbrFieldSpecified;
        
        private decimal mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime recEffDtField;
        
        private bool recEffDtFieldSpecified;
        
        private System.DateTime recEndDtField;
        
        private bool recEndDtFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal acsProfNbr {
            get {
                return this.acsProfNbrField;
            }
            set {
                this.acsProfNbrField = value;
                this.RaisePropertyChanged("acsProfNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acsProfNbrSpecified {
            get {
                return this.acsProfNbrFieldSpecified;
            }
            set {
                this.acsProfNbrFieldSpecified = value;
                this.RaisePropertyChanged("acsProfNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal rqstrNbr {
            get {
                return this.rqstrNbrField;
            }
            set {
                this.rqstrNbrField = value;
                this.RaisePropertyChanged("rqstrNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqstrNbrSpecified {
            get {
                return this.rqstrNbrFieldSpecified;
            }
            set {
                this.rqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("rqstrNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRqstrNbrSpecified {
            get {
                return this.mntRqstrNbrFieldSpecified;
            }
            set {
                this.mntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEffDtSpecified {
            get {
                return this.recEffDtFieldSpecified;
            }
            set {
                this.recEffDtFieldSpecified = value;
                this.RaisePropertyChanged("recEffDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime recEndDt {
            get {
                return this.recEndDtField;
            }
            set {
                this.recEndDtField = value;
                this.RaisePropertyChanged("recEndDt");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recEndDtSpecified {
            get {
                return this.recEndDtFieldSpecified;
            }
            set {
                this.recEndDtFieldSpecified = value;
                this.RaisePropertyChanged("recEndDtSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opIndSpecified {
            get {
                return this.opIndFieldSpecified;
            }
            set {
                this.opIndFieldSpecified = value;
                this.RaisePropertyChanged("opIndSpecified");
            }
        }
    }
}
