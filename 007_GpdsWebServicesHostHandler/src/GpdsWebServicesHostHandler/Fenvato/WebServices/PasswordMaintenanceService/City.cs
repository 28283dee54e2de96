using System.Xml.Serialization;

namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.elsavan.com/tds/bdm/enterpriseadmin/City")]
    public class City : BusinessModel {

        private string cityCodeField;

        private string cityNameField;

        private string cityNameDisplayField;

        private string isoCountryCodeField;

        private string stateProvinceCodeField;

        private string metroAreaCodeField;

        private string hasCommercialSvcIndField;

        private float giLatitudeDegreeField;

        private bool giLatitudeDegreeFieldSpecified;

        private float giLongitudeDegreeField;

        private bool giLongitudeDegreeFieldSpecified;

        private float giLatitudeRadField;

        private bool giLatitudeRadFieldSpecified;

        private float giLongitudeRadField;

        private bool giLongitudeRadFieldSpecified;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private long mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime mntTmStmpField;

        private bool mntTmStmpFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string cityCode {
            get {
                return this.cityCodeField;
            }
            set {
                this.cityCodeField = value;
                this.RaisePropertyChanged("cityCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string cityName {
            get {
                return this.cityNameField;
            }
            set {
                this.cityNameField = value;
                this.RaisePropertyChanged("cityName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string cityNameDisplay {
            get {
                return this.cityNameDisplayField;
            }
            set {
                this.cityNameDisplayField = value;
                this.RaisePropertyChanged("cityNameDisplay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string isoCountryCode {
            get {
                return this.isoCountryCodeField;
            }
            set {
                this.isoCountryCodeField = value;
                this.RaisePropertyChanged("isoCountryCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string stateProvinceCode {
            get {
                return this.stateProvinceCodeField;
            }
            set {
                this.stateProvinceCodeField = value;
                this.RaisePropertyChanged("stateProvinceCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string metroAreaCode {
            get {
                return this.metroAreaCodeField;
            }
            set {
                this.metroAreaCodeField = value;
                this.RaisePropertyChanged("metroAreaCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string hasCommercialSvcInd {
            get {
                return this.hasCommercialSvcIndField;
            }
            set {
                this.hasCommercialSvcIndField = value;
                this.RaisePropertyChanged("hasCommercialSvcInd");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public float giLatitudeDegree {
            get {
                return this.giLatitudeDegreeField;
            }
            set {
                this.giLatitudeDegreeField = value;
                this.RaisePropertyChanged("giLatitudeDegree");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool giLatitudeDegreeSpecified {
            get {
                return this.giLatitudeDegreeFieldSpecified;
            }
            set {
                this.giLatitudeDegreeFieldSpecified = value;
                this.RaisePropertyChanged("giLatitudeDegreeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public float giLongitudeDegree {
            get {
                return this.giLongitudeDegreeField;
            }
            set {
                this.giLongitudeDegreeField = value;
                this.RaisePropertyChanged("giLongitudeDegree");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool giLongitudeDegreeSpecified {
            get {
                return this.giLongitudeDegreeFieldSpecified;
            }
            set {
                this.giLongitudeDegreeFieldSpecified = value;
                this.RaisePropertyChanged("giLongitudeDegreeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public float giLatitudeRad {
            get {
                return this.giLatitudeRadField;
            }
            set {
                this.giLatitudeRadField = value;
                this.RaisePropertyChanged("giLatitudeRad");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool giLatitudeRadSpecified {
            get {
                return this.giLatitudeRadFieldSpecified;
            }
            set {
                this.giLatitudeRadFieldSpecified = value;
                this.RaisePropertyChanged("giLatitudeRadSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public float giLongitudeRad {
            get {
                return this.giLongitudeRadField;
            }
            set {
                this.giLongitudeRadField = value;
                this.RaisePropertyChanged("giLongitudeRad");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool giLongitudeRadSpecified {
            get {
                return this.giLongitudeRadFieldSpecified;
            }
            set {
                this.giLongitudeRadFieldSpecified = value;
                this.RaisePropertyChanged("giLongitudeRadSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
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

        public City()
        {
        }
    }
}
