using System.Xml.Serialization;

namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/enterpriseadmin/hotelcache/Hovcache")]
    public class Hovcache : Cacheownr {

        private short hovRetPeriodField;

        private bool hovRetPeriodFieldSpecified;

        private long hovMntRqstrNbrField;

        private bool hovMntRqstrNbrFieldSpecified;

        private System.DateTime hovMntTmStmpField;

        private bool hovMntTmStmpFieldSpecified;

        private City[] cityField;

        private Country[] countryField;

        private Roommstrhtlppty[] roommstrhtlpptyField;

        private StateProvince[] stateprovinceField;

        private Supplr[] supplrField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public short hovRetPeriod {
            get {
                return this.hovRetPeriodField;
            }
            set {
                this.hovRetPeriodField = value;
                this.RaisePropertyChanged("hovRetPeriod");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hovRetPeriodSpecified {
            get {
                return this.hovRetPeriodFieldSpecified;
            }
            set {
                this.hovRetPeriodFieldSpecified = value;
                this.RaisePropertyChanged("hovRetPeriodSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long hovMntRqstrNbr {
            get {
                return this.hovMntRqstrNbrField;
            }
            set {
                this.hovMntRqstrNbrField = value;
                this.RaisePropertyChanged("hovMntRqstrNbr");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hovMntRqstrNbrSpecified {
            get {
                return this.hovMntRqstrNbrFieldSpecified;
            }
            set {
                this.hovMntRqstrNbrFieldSpecified = value;
                this.RaisePropertyChanged("hovMntRqstrNbrSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime hovMntTmStmp {
            get {
                return this.hovMntTmStmpField;
            }
            set {
                this.hovMntTmStmpField = value;
                this.RaisePropertyChanged("hovMntTmStmp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hovMntTmStmpSpecified {
            get {
                return this.hovMntTmStmpFieldSpecified;
            }
            set {
                this.hovMntTmStmpFieldSpecified = value;
                this.RaisePropertyChanged("hovMntTmStmpSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("city", Order=3)]
        public City[] city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("country", Order=4)]
        public Country[] country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("roommstrhtlppty", Order=5)]
        public Roommstrhtlppty[] roommstrhtlppty {
            get {
                return this.roommstrhtlpptyField;
            }
            set {
                this.roommstrhtlpptyField = value;
                this.RaisePropertyChanged("roommstrhtlppty");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stateprovince", Order=6)]
        public StateProvince[] stateprovince {
            get {
                return this.stateprovinceField;
            }
            set {
                this.stateprovinceField = value;
                this.RaisePropertyChanged("stateprovince");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supplr", Order=7)]
        public Supplr[] supplr {
            get {
                return this.supplrField;
            }
            set {
                this.supplrField = value;
                this.RaisePropertyChanged("supplr");
            }
        }

        public Hovcache()
        {
        }
    }
}
