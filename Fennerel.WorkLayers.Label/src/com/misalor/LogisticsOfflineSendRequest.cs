namespace Fennerel.WorkLayers.Label.com.misalor
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class LogisticsOfflineSendRequest {
        private System.Nullable<long> cancelIdField;

        private string companyCodeField;

        private string featureField;

        private System.Nullable<long> isSplitField;

        private string outSidField;

        private string sellerIpField;

        private System.Nullable<long> senderIdField;

        private string subTidField;

        private System.Nullable<long> tidField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> CancelId {
            get {
                return this.cancelIdField;
            }
            set {
                this.cancelIdField = value;
            }
        }

        public string CompanyCode {
            get {
                return this.companyCodeField;
            }
            set {
                this.companyCodeField = value;
            }
        }

        public string Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> IsSplit {
            get {
                return this.isSplitField;
            }
            set {
                this.isSplitField = value;
            }
        }

        public string OutSid {
            get {
                return this.outSidField;
            }
            set {
                this.outSidField = value;
            }
        }

        public string SellerIp {
            get {
                return this.sellerIpField;
            }
            set {
                this.sellerIpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> SenderId {
            get {
                return this.senderIdField;
            }
            set {
                this.senderIdField = value;
            }
        }

        public string SubTid {
            get {
                return this.subTidField;
            }
            set {
                this.subTidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> Tid {
            get {
                return this.tidField;
            }
            set {
                this.tidField = value;
            }
        }
    }
}
