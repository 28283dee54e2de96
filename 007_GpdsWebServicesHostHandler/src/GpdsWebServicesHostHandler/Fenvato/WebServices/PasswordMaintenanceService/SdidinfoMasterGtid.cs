namespace GpdsWebServicesHostHandler.Fenvato.WebServices.PasswordMaintenanceService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.elsavan.com/tds/bdm/enterpriseadmin/Sdidinfo")]
    public class Sdidinfo : BusinessModel
    {

        private string vendIdField;

        private string vendTypField;

        private string srcIdField;

        private string srcTypField;

        private string custNbrField;

        private decimal mntRqstrNbrField;

        private bool mntRqstrNbrFieldSpecified;

        private System.DateTime recEffDtField;

        private bool recEffDtFieldSpecified;

        private System.DateTime recEndDtField;

        private bool recEndDtFieldSpecified;

        private int opIndField;

        private bool opIndFieldSpecified;

        private int nextRecIDField;

        private bool nextRecIDFieldSpecified;

        /// <remarks/>
        [XmlElement(Order=0)]
        public string vendId
        {
            get
            {
                return this.vendIdField;
            }
            set
            {
                this.vendIdField = value;
                RaisePropertyChanged("vendId");
            }
        }

        /// <remarks/>
        [XmlElement(Order=1)]
        public string vendTyp
        {
            get
            {
                return this.vendTypField;
            }
            set
            {
                this.vendTypField = value;
                RaisePropertyChanged("vendTyp");
            }
        }

        /// <remarks/>
        [XmlElement(Order=2)]
        public string srcId
        {
            get
            {
                return this.srcIdField;
            }
            set
            {
                this.srcIdField = value;
                RaisePropertyChanged("srcId");
            }
        }

        /// <remarks/>
        [XmlElement(Order=3)]
        public string srcTyp
        {
            get
            {
                return this.srcTypField;
            }
            set
            {
                this.srcTypField = value;
                RaisePropertyChanged("srcTyp");
            }
        }

        /// <remarks/>
        [XmlElement(Order=4)]
        public string custNbr
        {
            get
            {
                return this.custNbrField;
            }
            set
            {
                this.custNbrField = value;
                RaisePropertyChanged("custNbr");
            }
        }

        /// <remarks/>
        [XmlElement(Order=5)]
        public decimal mntRqstrNbr
        {
            get
            {
                return this.mntRqstrNbrField;
            }
            set
            {
                this.mntRqstrNbrField = value;
                RaisePropertyChanged("mntRqstrNbr");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool mntRqstrNbrSpecified
        {
            get
            {
                return this.mntRqstrNbrFieldSpecified;
            }
            set
            {
                this.mntRqstrNbrFieldSpecified = value;
                RaisePropertyChanged("mntRqstrNbrSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Order=6)]
        public System.DateTime recEffDt
        {
            get
            {
                return this.recEffDtField;
            }
            set
            {
                this.recEffDtField = value;
                RaisePropertyChanged("recEffDt");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool recEffDtSpecified
        {
            get
            {
                return this.recEffDtFieldSpecified;
            }
            set
            {
                this.recEffDtFieldSpecified = value;
                RaisePropertyChanged("recEffDtSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Order=7)]
        public System.DateTime recEndDt
        {
            get
            {
                return this.recEndDtField;
            }
            set
            {
                this.recEndDtField = value;
                RaisePropertyChanged("recEndDt");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool recEndDtSpecified
        {
            get
            {
                return this.recEndDtFieldSpecified;
            }
            set
            {
                this.recEndDtFieldSpecified = value;
                RaisePropertyChanged("recEndDtSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Order=8)]
        public int opInd
        {
            get
            {
                return this.opIndField;
            }
            set
            {
                this.opIndField = value;
                RaisePropertyChanged("opInd");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool opIndSpecified
        {
            get
            {
                return this.opIndFieldSpecified;
            }
            set
            {
                this.opIndFieldSpecified = value;
                RaisePropertyChanged("opIndSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Order=9)]
        public int nextRecID
        {
            get
            {
                return this.nextRecIDField;
            }
            set
            {
                this.nextRecIDField = value;
                RaisePropertyChanged("nextRecID");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool nextRecIDSpecified
        {
            get
            {
                return this.nextRecIDFieldSpecified;
            }
            set
            {
                this.nextRecIDFieldSpecified = value;
                RaisePropertyChanged("nextRecIDSpecified");
            }
        }
    }
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.elsavan.com/tds/bdm/has/MasterGtid")]
    public class MasterGtid : BusinessModel
    {

        private string masterGtidField;

        private System.DateTime masterGTIDEffectiveDateField;

        private bool masterGTIDEffectiveDateFieldSpecified;

        private string crsCodeField;

        private string tPFSystemIdentifierField;

        private string pseudoCityCodeField;

        private decimal subscriberPartyNumberField;

        private bool subscriberPartyNumberFieldSpecified;

        private string subscriberRoleTypeCodeField;

        private string subscriberPartyTypeCodeField;

        private string provisioningActionField;

        private int opIndField;

        private bool opIndFieldSpecified;

        /// <remarks/>
        [XmlElement(Order=0)]
        public string masterGtid
        {
            get
            {
                return this.masterGtidField;
            }
            set
            {
                this.masterGtidField = value;
                RaisePropertyChanged("masterGtid");
            }
        }

        /// <remarks/>
        [XmlElement(DataType="date", Order=1)]
        public System.DateTime masterGTIDEffectiveDate
        {
            get
            {
                return this.masterGTIDEffectiveDateField;
            }
            set
            {
                this.masterGTIDEffectiveDateField = value;
                RaisePropertyChanged("masterGTIDEffectiveDate");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool masterGTIDEffectiveDateSpecified
        {
            get
            {
                return this.masterGTIDEffectiveDateFieldSpecified;
            }
            set
            {
                this.masterGTIDEffectiveDateFieldSpecified = value;
                RaisePropertyChanged("masterGTIDEffectiveDateSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Order=2)]
        public string crsCode
        {
            get
            {
                return this.crsCodeField;
            }
            set
            {
                this.crsCodeField = value;
                RaisePropertyChanged("crsCode");
            }
        }

        /// <remarks/>
        [XmlElement(Order=3)]
        public string TPFSystemIdentifier
        {
            get
            {
                return this.tPFSystemIdentifierField;
            }
            set
            {
                this.tPFSystemIdentifierField = value;
                RaisePropertyChanged("TPFSystemIdentifier");
            }
        }

        /// <remarks/>
        [XmlElement(Order=4)]
        public string pseudoCityCode
        {
            get
            {
                return this.pseudoCityCodeField;
            }
            set
            {
                this.pseudoCityCodeField = value;
                RaisePropertyChanged("pseudoCityCode");
            }
        }

        /// <remarks/>
        [XmlElement(Order=5)]
        public decimal subscriberPartyNumber
        {
            get
            {
                return this.subscriberPartyNumberField;
            }
            set
            {
                this.subscriberPartyNumberField = value;
                RaisePropertyChanged("subscriberPartyNumber");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool subscriberPartyNumberSpecified
        {
            get
            {
                return this.subscriberPartyNumberFieldSpecified;
            }
            set
            {
                this.subscriberPartyNumberFieldSpecified = value;
                RaisePropertyChanged("subscriberPartyNumberSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Order=6)]
        public string subscriberRoleTypeCode
        {
            get
            {
                return this.subscriberRoleTypeCodeField;
            }
            set
            {
                this.subscriberRoleTypeCodeField = value;
                RaisePropertyChanged("subscriberRoleTypeCode");
            }
        }

        /// <remarks/>
        [XmlElement(Order=7)]
        public string subscriberPartyTypeCode
        {
            get
            {
                return this.subscriberPartyTypeCodeField;
            }
            set
            {
                this.subscriberPartyTypeCodeField = value;
                RaisePropertyChanged("subscriberPartyTypeCode");
            }
        }

        /// <remarks/>
        [XmlElement(Order=8)]
        public string provisioningAction
        {
            get
            {
                return this.provisioningActionField;
            }
            set
            {
                this.provisioningActionField = value;
                RaisePropertyChanged("provisioningAction");
            }
        }

        /// <remarks/>
        [XmlElement(Order=9)]
        public int opInd
        {
            get
            {
                return this.opIndField;
            }
            set
            {
                this.opIndField = value;
                RaisePropertyChanged("opInd");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool opIndSpecified
        {
            get
            {
                return this.opIndFieldSpecified;
            }
            set
            {
                this.opIndFieldSpecified = value;
                RaisePropertyChanged("opIndSpecified");
            }
        }
    }
}
