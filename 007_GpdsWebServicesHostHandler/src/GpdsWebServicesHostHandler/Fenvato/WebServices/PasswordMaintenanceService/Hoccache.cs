namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/hotelcache/Hoccache")]
    public partial class Hoccache : Cacheownr {
        
        private short hocRetPeriod17Field;
        
        private bool hocRetPeriod17FieldSpecified;
        
        private short hocRetPeriod814Field;
        
        private bool hocRetPeriod814FieldSpecified;
        
        private short hocRetPeriod1530Field;
        
        private bool hocRetPeriod1530FieldSpecified;
        
        private short hocRetPeriodOver30Field;
        
        private bool hocRetPeriodOver30FieldSpecified;
        
        private long hocMntRqstrNbrField;
        
        private bool hocMntRqstrNbrFieldSpecified;
        
        private System.DateTime hocMntTmStmpField;
        
        private bool hocMntTmStmpFieldSpecified;
        
        private City[] cityField;
        
        private Country[] countryField;
        
        private Roommstrhtlppty[] roommstrhtlpptyField;
        
        private StateProvince[] stateprovinceField;
        
        private Supplr[] supplrField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public short hocRetPeriod17 {
            get {
                return this.hocRetPeriod17Field;
            }
            set {
                this.hocRetPeriod17Field = value;
                this.RaisePropertyChanged("hocRetPeriod17");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hocRetPeriod17Specified {
            get {
                return this.hocRetPeriod17FieldSpecified;
            }
            set {
                this.hocRetPeriod17FieldSpecified = value;
                this.RaisePropertyChanged("hocRetPeriod17Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public short hocRetPeriod814 {
            get {
                return this.hocRetPeriod814Field;
            }
            set {
                this.hocRetPeriod814Field = value;
                this.RaisePropertyChanged("hocRetPeriod814");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hocRetPeriod814Specified {
            get {
                return this.hocRetPeriod814FieldSpecified;
            }
            set {
                this.hocRetPeriod814FieldSpecified = value;
                this.RaisePropertyChanged("hocRetPeriod814Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short hocRetPeriod1530 {
            get {
                return this.hocRetPeriod1530Field;
            }
            set {
                this.hocRetPeriod1530Field = value;
                this.RaisePropertyChanged("hocRetPeriod1530");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hocRetPeriod1530Specified {
            get {
                return this.hocRetPeriod1530FieldSpecified;
            }
            set {
                this.hocRetPeriod1530FieldSpecified = value;
                this.RaisePropertyChanged("hocRetPeriod1530Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short hocRetPeriodOver30 {
            get {
                return this.hocRetPeriodOver30Field;
            }
            set {
                this.hocRetPeriodOver30Field = value;
                this.RaisePropertyChanged("hocRetPeriodOver30");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hocRetPeriodOver30Specified {
            get {
                return this.hocRetPeriodOver30FieldSpecified;
            }
            set {
                this.hocRetPeriodOver30FieldSpecified = value;
                this.RaisePropertyChanged("hocRetPeriodOver30Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long hocMntRqstrNbr {
            get {
                return this.hocMntRqstrNbrField;
            }
            set {
                this.hocMntRqstrNbrField = value;
                this.RaisePropertyChanged("hocMntRqstrNbr");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hocMntRqstrNbrSpecified {
            get {
                return this.hocMntRqstrNbrFieldSpecified;
            }
            set {
                this.hocMntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("hocMntRqstrNbrSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime hocMntTmStmp {
            get {
                return this.hocMntTmStmpField;
            }
            set {
                this.hocMntTmStmpField = value;
                this.RaisePropertyChanged("hocMntTmStmp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hocMntTmStmpSpecified {
            get {
                return this.hocMntTmStmpFieldSpecified;
            }
            set {
                this.hocMntTmStmpFieldSpecified = value;
                this.RaisePropertyChanged("hocMntTmStmpSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("city", Order=6)]
        public City[] city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("country", Order=7)]
        public Country[] country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("roommstrhtlppty", Order=8)]
        public Roommstrhtlppty[] roommstrhtlppty {
            get {
                return this.roommstrhtlpptyField;
            }
            set {
                this.roommstrhtlpptyField = value;
                this.RaisePropertyChanged("roommstrhtlppty");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stateprovince", Order=9)]
        public StateProvince[] stateprovince {
            get {
                return this.stateprovinceField;
            }
            set {
                this.stateprovinceField = value;
                this.RaisePropertyChanged("stateprovince");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supplr", Order=10)]
        public Supplr[] supplr {
            get {
                return this.supplrField;
            }
            set {
                this.supplrField = value;
                this.RaisePropertyChanged("supplr");
            }
        }
    }
}
