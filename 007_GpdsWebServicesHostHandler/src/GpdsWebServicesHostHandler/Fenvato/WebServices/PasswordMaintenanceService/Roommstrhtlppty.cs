namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Roommstrhtlppty")]
    public partial class Roommstrhtlppty : BusinessModel {
        
        
        private string supplierCatCodeField;
        
        private string supplierCodeField;
        
        private string supplierPropertyIDField;
        
        private int propertyNbrField;
        
        private string propertyNameField;
        
        private string propertyShortNameField;
        
        private string propertyAddrLine1Field;
        
        private string propertyAddrLine2Field;
        
        private string propertyCityNameTextField;
        
        private string propertyCityNameField;
        
        private string cityCodeField;
        
        private string stprvncCodeField;
        
        private string isoCountryCodeField;
        
        private string propertyPostalCodeField;
        
        private string propertyPhoneNbrField;
        
        private string propertyFaxNbrField;
        
        private string propertyStatusCodeField;
        
        private float propertyLatDegreeField;
        
        private bool propertyLatDegreeFieldSpecified;
        
        private float propertyLongt_DegreeField;
        
        private bool propertyLongt_DegreeFieldSpecified;
        
        private float propertyLatRadiusField;
        
        private bool propertyLatRadiusFieldSpecified;
        
        private float propertyLongtRadiusField;
        
        private bool propertyLongtRadiusFieldSpecified;
        
        private string stprvncCodeTextField;
        
        private string postalCodeTextField;
        
        private string transpCenterCodeField;
        
        private int propertySpectEffDtField;
        
        private bool propertySpectEffDtFieldSpecified;
        
        private int propertySpectEndDtField;
        
        private bool propertySpectEndDtFieldSpecified;
        
        private string roommstrLocTypeCodeField;
        
        private string propertyAddrText1Field;
        
        private string propertyAddrText2Field;
        
        private string propertyAddrText3Field;
        
        private string propertyAddrText4Field;
        
        private string propertyAddrText5Field;
        
        private short propertyNbrRoomField;
        
        private bool propertyNbrRoomFieldSpecified;
        
        private short propertyNbrSuiteField;
        
        private bool propertyNbrSuiteFieldSpecified;
        
        private short propertyNbrUnitField;
        
        private bool propertyNbrUnitFieldSpecified;
        
        private string propertyAmenityMapField;
        
        private long mntRqstrNbrField;
        
        private bool mntRqstrNbrFieldSpecified;
        
        private System.DateTime mntTmStmpField;
        
        private bool mntTmStmpFieldSpecified;
        
        private int opIndField;
        
        private bool opIndFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string supplierCatCode {
            get {
                return this.supplierCatCodeField;
            }
            set {
                this.supplierCatCodeField = value;
                this.RaisePropertyChanged("supplierCatCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string supplierCode {
            get {
                return this.supplierCodeField;
            }
            set {
                this.supplierCodeField = value;
                this.RaisePropertyChanged("supplierCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string supplierPropertyID {
            get {
                return this.supplierPropertyIDField;
            }
            set {
                this.supplierPropertyIDField = value;
                this.RaisePropertyChanged("supplierPropertyID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int propertyNbr {
            get {
                return this.propertyNbrField;
            }
            set {
                this.propertyNbrField = value;
                this.RaisePropertyChanged("propertyNbr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
                this.RaisePropertyChanged("propertyName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string propertyShortName {
            get {
                return this.propertyShortNameField;
            }
            set {
                this.propertyShortNameField = value;
                this.RaisePropertyChanged("propertyShortName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string propertyAddrLine1 {
            get {
                return this.propertyAddrLine1Field;
            }
            set {
                this.propertyAddrLine1Field = value;
                this.RaisePropertyChanged("propertyAddrLine1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string propertyAddrLine2 {
            get {
                return this.propertyAddrLine2Field;
            }
            set {
                this.propertyAddrLine2Field = value;
                this.RaisePropertyChanged("propertyAddrLine2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string propertyCityNameText {
            get {
                return this.propertyCityNameTextField;
            }
            set {
                this.propertyCityNameTextField = value;
                this.RaisePropertyChanged("propertyCityNameText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string propertyCityName {
            get {
                return this.propertyCityNameField;
            }
            set {
                this.propertyCityNameField = value;
                this.RaisePropertyChanged("propertyCityName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string cityCode {
            get {
                return this.cityCodeField;
            }
            set {
                this.cityCodeField = value;
                this.RaisePropertyChanged("cityCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string stprvncCode {
            get {
                return this.stprvncCodeField;
            }
            set {
                this.stprvncCodeField = value;
                this.RaisePropertyChanged("stprvncCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string isoCountryCode {
            get {
                return this.isoCountryCodeField;
            }
            set {
                this.isoCountryCodeField = value;
                this.RaisePropertyChanged("isoCountryCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string propertyPostalCode {
            get {
                return this.propertyPostalCodeField;
            }
            set {
                this.propertyPostalCodeField = value;
                this.RaisePropertyChanged("propertyPostalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string propertyPhoneNbr {
            get {
                return this.propertyPhoneNbrField;
            }
            set {
                this.propertyPhoneNbrField = value;
                this.RaisePropertyChanged("propertyPhoneNbr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string propertyFaxNbr {
            get {
                return this.propertyFaxNbrField;
            }
            set {
                this.propertyFaxNbrField = value;
                this.RaisePropertyChanged("propertyFaxNbr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string propertyStatusCode {
            get {
                return this.propertyStatusCodeField;
            }
            set {
                this.propertyStatusCodeField = value;
                this.RaisePropertyChanged("propertyStatusCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public float propertyLatDegree {
            get {
                return this.propertyLatDegreeField;
            }
            set {
                this.propertyLatDegreeField = value;
                this.RaisePropertyChanged("propertyLatDegree");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyLatDegreeSpecified {
            get {
                return this.propertyLatDegreeFieldSpecified;
            }
            set {
                this.propertyLatDegreeFieldSpecified = value;
                this.RaisePropertyChanged("propertyLatDegreeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public float propertyLongt_Degree {
            get {
                return this.propertyLongt_DegreeField;
            }
            set {
                this.propertyLongt_DegreeField = value;
                this.RaisePropertyChanged("propertyLongt_Degree");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyLongt_DegreeSpecified {
            get {
                return this.propertyLongt_DegreeFieldSpecified;
            }
            set {
                this.propertyLongt_DegreeFieldSpecified = value;
                this.RaisePropertyChanged("propertyLongt_DegreeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public float propertyLatRadius {
            get {
                return this.propertyLatRadiusField;
            }
            set {
                this.propertyLatRadiusField = value;
                this.RaisePropertyChanged("propertyLatRadius");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyLatRadiusSpecified {
            get {
                return this.propertyLatRadiusFieldSpecified;
            }
            set {
                this.propertyLatRadiusFieldSpecified = value;
                this.RaisePropertyChanged("propertyLatRadiusSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public float propertyLongtRadius {
            get {
                return this.propertyLongtRadiusField;
            }
            set {
                this.propertyLongtRadiusField = value;
                this.RaisePropertyChanged("propertyLongtRadius");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyLongtRadiusSpecified {
            get {
                return this.propertyLongtRadiusFieldSpecified;
            }
            set {
                this.propertyLongtRadiusFieldSpecified = value;
                this.RaisePropertyChanged("propertyLongtRadiusSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string stprvncCodeText {
            get {
                return this.stprvncCodeTextField;
            }
            set {
                this.stprvncCodeTextField = value;
                this.RaisePropertyChanged("stprvncCodeText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string postalCodeText {
            get {
                return this.postalCodeTextField;
            }
            set {
                this.postalCodeTextField = value;
                this.RaisePropertyChanged("postalCodeText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string transpCenterCode {
            get {
                return this.transpCenterCodeField;
            }
            set {
                this.transpCenterCodeField = value;
                this.RaisePropertyChanged("transpCenterCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public int propertySpectEffDt {
            get {
                return this.propertySpectEffDtField;
            }
            set {
                this.propertySpectEffDtField = value;
                this.RaisePropertyChanged("propertySpectEffDt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertySpectEffDtSpecified {
            get {
                return this.propertySpectEffDtFieldSpecified;
            }
            set {
                this.propertySpectEffDtFieldSpecified = value;
                this.RaisePropertyChanged("propertySpectEffDtSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public int propertySpectEndDt {
            get {
                return this.propertySpectEndDtField;
            }
            set {
                this.propertySpectEndDtField = value;
                this.RaisePropertyChanged("propertySpectEndDt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertySpectEndDtSpecified {
            get {
                return this.propertySpectEndDtFieldSpecified;
            }
            set {
                this.propertySpectEndDtFieldSpecified = value;
                this.RaisePropertyChanged("propertySpectEndDtSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string roommstrLocTypeCode {
            get {
                return this.roommstrLocTypeCodeField;
            }
            set {
                this.roommstrLocTypeCodeField = value;
                this.RaisePropertyChanged("roommstrLocTypeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string propertyAddrText1 {
            get {
                return this.propertyAddrText1Field;
            }
            set {
                this.propertyAddrText1Field = value;
                this.RaisePropertyChanged("propertyAddrText1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string propertyAddrText2 {
            get {
                return this.propertyAddrText2Field;
            }
            set {
                this.propertyAddrText2Field = value;
                this.RaisePropertyChanged("propertyAddrText2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string propertyAddrText3 {
            get {
                return this.propertyAddrText3Field;
            }
            set {
                this.propertyAddrText3Field = value;
                this.RaisePropertyChanged("propertyAddrText3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string propertyAddrText4 {
            get {
                return this.propertyAddrText4Field;
            }
            set {
                this.propertyAddrText4Field = value;
                this.RaisePropertyChanged("propertyAddrText4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string propertyAddrText5 {
            get {
                return this.propertyAddrText5Field;
            }
            set {
                this.propertyAddrText5Field = value;
                this.RaisePropertyChanged("propertyAddrText5");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public short propertyNbrRoom {
            get {
                return this.propertyNbrRoomField;
            }
            set {
                this.propertyNbrRoomField = value;
                this.RaisePropertyChanged("propertyNbrRoom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyNbrRoomSpecified {
            get {
                return this.propertyNbrRoomFieldSpecified;
            }
            set {
                this.propertyNbrRoomFieldSpecified = value;
                this.RaisePropertyChanged("propertyNbrRoomSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public short propertyNbrSuite {
            get {
                return this.propertyNbrSuiteField;
            }
            set {
                this.propertyNbrSuiteField = value;
                this.RaisePropertyChanged("propertyNbrSuite");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyNbrSuiteSpecified {
            get {
                return this.propertyNbrSuiteFieldSpecified;
            }
            set {
                this.propertyNbrSuiteFieldSpecified = value;
                this.RaisePropertyChanged("propertyNbrSuiteSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public short propertyNbrUnit {
            get {
                return this.propertyNbrUnitField;
            }
            set {
                this.propertyNbrUnitField = value;
                this.RaisePropertyChanged("propertyNbrUnit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool propertyNbrUnitSpecified {
            get {
                return this.propertyNbrUnitFieldSpecified;
            }
            set {
                this.propertyNbrUnitFieldSpecified = value;
                this.RaisePropertyChanged("propertyNbrUnitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string propertyAmenityMap {
            get {
                return this.propertyAmenityMapField;
            }
            set {
                this.propertyAmenityMapField = value;
                this.RaisePropertyChanged("propertyAmenityMap");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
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
    }
}
