using System.Xml.Serialization;

namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/enterpriseadmin/Country")]
    public class Country : BusinessModel {

        private string isoCountryCodeField;

        private string isoCountryCodeChr3Field;

        private string countryNameField;

        private string countryNameDisplayField;

        private string currencyCodeField;

        private string iataCountryCodeNum3Field;

        private string countryPostalCodeSingleDigitField;

        private string assocCityAirportIndField;

        private string giFareContinentCodeField;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private long mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime mntTmStmpField;

        private bool mntTmStmpFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string isoCountryCode {
            get {
                return this.isoCountryCodeField;
            }
            set {
                this.isoCountryCodeField = value;
                this.RaisePropertyChanged("isoCountryCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string isoCountryCodeChr3 {
            get {
                return this.isoCountryCodeChr3Field;
            }
            set {
                this.isoCountryCodeChr3Field = value;
                this.RaisePropertyChanged("isoCountryCodeChr3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string countryName {
            get {
                return this.countryNameField;
            }
            set {
                this.countryNameField = value;
                this.RaisePropertyChanged("countryName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string countryNameDisplay {
            get {
                return this.countryNameDisplayField;
            }
            set {
                this.countryNameDisplayField = value;
                this.RaisePropertyChanged("countryNameDisplay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string currencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
                this.RaisePropertyChanged("currencyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string iataCountryCodeNum3 {
            get {
                return this.iataCountryCodeNum3Field;
            }
            set {
                this.iataCountryCodeNum3Field = value;
                this.RaisePropertyChanged("iataCountryCodeNum3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=6)]
        public string countryPostalCodeSingleDigit {
            get {
                return this.countryPostalCodeSingleDigitField;
            }
            set {
                this.countryPostalCodeSingleDigitField = value;
                this.RaisePropertyChanged("countryPostalCodeSingleDigit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string assocCityAirportInd {
            get {
                return this.assocCityAirportIndField;
            }
            set {
                this.assocCityAirportIndField = value;
                this.RaisePropertyChanged("assocCityAirportInd");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string giFareContinentCode {
            get {
                return this.giFareContinentCodeField;
            }
            set {
                this.giFareContinentCodeField = value;
                this.RaisePropertyChanged("giFareContinentCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime recEffDt {
            get {
                return this.recEffDtField;
            }
            set {
                this.recEffDtField = value;
                this.RaisePropertyChanged("recEffDt");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int opInd {
            get {
                return this.opIndField;
            }
            set {
                this.opIndField = value;
                this.RaisePropertyChanged("opInd");
            }
        }
        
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

        public Country()
        {
        }
    }
}
