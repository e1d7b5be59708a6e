using System;
using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class LogisticsOrdersDetailGetRequest
    {
        private string buyerNickField;

        private DateTime? endCreatedField;

        private string fieldsField;

        private string freightPayerField;

        private long? pageNoField;

        private long? pageSizeField;

        private string receiverNameField;

        private string sellerConfirmField;

        private DateTime? startCreatedField;

        private string statusField;

        private long? tidField;

        private string typeField;

        public string BuyerNick
        {
            get
            {
                return this.buyerNickField;
            }
            set
            {
                this.buyerNickField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public DateTime? EndCreated
        {
            get
            {
                return this.endCreatedField;
            }
            set
            {
                this.endCreatedField = value;
            }
        }

        public string Fields
        {
            get
            {
                return this.fieldsField;
            }
            set
            {
                this.fieldsField = value;
            }
        }

        public string FreightPayer
        {
            get
            {
                return this.freightPayerField;
            }
            set
            {
                this.freightPayerField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? PageNo
        {
            get
            {
                return this.pageNoField;
            }
            set
            {
                this.pageNoField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? PageSize
        {
            get
            {
                return this.pageSizeField;
            }
            set
            {
                this.pageSizeField = value;
            }
        }

        public string ReceiverName
        {
            get
            {
                return this.receiverNameField;
            }
            set
            {
                this.receiverNameField = value;
            }
        }

        public string SellerConfirm
        {
            get
            {
                return this.sellerConfirmField;
            }
            set
            {
                this.sellerConfirmField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public DateTime? StartCreated
        {
            get
            {
                return this.startCreatedField;
            }
            set
            {
                this.startCreatedField = value;
            }
        }

        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? Tid
        {
            get
            {
                return this.tidField;
            }
            set
            {
                this.tidField = value;
            }
        }

        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }
}
