using System.Xml.Serialization;

namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/enterpriseadmin/hotelcache/Cacheownr")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Hoccache))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Hovcache))]
    public class Cacheownr : BusinessModel {

        private long rqstrNbrField;

        private string cacheOwnerIDField;

        private string cacheSharedIDField;

        private string[] cacheEligSharesField;

        private string cacheTypeCodeField;

        private string cacheOwnerDescField;

        private long mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime mntTmStmpField;

        private bool mntTmStmpFieldSpecified;

        private int opIndField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long rqstrNbr {
            get {
                return this.rqstrNbrField;
            }
            set {
                this.rqstrNbrField = value;
                this.RaisePropertyChanged("rqstrNbr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=1)]
        public string cacheOwnerID {
            get {
                return this.cacheOwnerIDField;
            }
            set {
                this.cacheOwnerIDField = value;
                this.RaisePropertyChanged("cacheOwnerID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=2)]
        public string cacheSharedID {
            get {
                return this.cacheSharedIDField;
            }
            set {
                this.cacheSharedIDField = value;
                this.RaisePropertyChanged("cacheSharedID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cacheEligShares", DataType="integer", Order=3)]
        public string[] cacheEligShares {
            get {
                return this.cacheEligSharesField;
            }
            set {
                this.cacheEligSharesField = value;
                this.RaisePropertyChanged("cacheEligShares");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string cacheTypeCode {
            get {
                return this.cacheTypeCodeField;
            }
            set {
                this.cacheTypeCodeField = value;
                this.RaisePropertyChanged("cacheTypeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string cacheOwnerDesc {
            get {
                return this.cacheOwnerDescField;
            }
            set {
                this.cacheOwnerDescField = value;
                this.RaisePropertyChanged("cacheOwnerDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long mntRqstrNbr {
            get {
                return this.mntRqstrNbrField;
            }
            set {
                this.mntRqstrNbrField = value;
                this.RaisePropertyChanged("mntRqstrNbr");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime mntTmStmp {
            get {
                return this.mntTmStmpField;
            }
            set {
                this.mntTmStmpField = value;
                this.RaisePropertyChanged("mntTmStmp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntTmStmpSpecified {
            get {
                return this.mntTmStmpFieldSpecified;
            }
            set {
                this.mntTmStmpFieldSpecified = value;
                this.RaisePropertyChanged("mntTmStmpSpecified");
            }
        }
        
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

        public Cacheownr()
        {
        }
    }
}
