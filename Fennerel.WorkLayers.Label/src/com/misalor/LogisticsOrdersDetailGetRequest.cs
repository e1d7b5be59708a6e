namespace Fennerel.WorkLayers.Label.com.misalor
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class LogisticsOrdersDetailGetRequest {
        private string buyerNickField;

        private System.Nullable<System.DateTime> endCreatedField;

        private string fieldsField;

        private string freightPayerField;

        private System.Nullable<long> pageNoField;

        private System.Nullable<long> pageSizeField;

        private string receiverNameField;

        private string sellerConfirmField;

        private System.Nullable<System.DateTime> startCreatedField;

        private string statusField;

        private System.Nullable<long> tidField;

        private string typeField;

        public string BuyerNick {
            get {
                return this.buyerNickField;
            }
            set {
                this.buyerNickField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> EndCreated {
            get {
                return this.endCreatedField;
            }
            set {
                this.endCreatedField = value;
            }
        }

        public string Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }

        public string FreightPayer {
            get {
                return this.freightPayerField;
            }
            set {
                this.freightPayerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> PageNo {
            get {
                return this.pageNoField;
            }
            set {
                this.pageNoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }

        public string ReceiverName {
            get {
                return this.receiverNameField;
            }
            set {
                this.receiverNameField = value;
            }
        }

        public string SellerConfirm {
            get {
                return this.sellerConfirmField;
            }
            set {
                this.sellerConfirmField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> StartCreated {
            get {
                return this.startCreatedField;
            }
            set {
                this.startCreatedField = value;
            }
        }

        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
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

        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
