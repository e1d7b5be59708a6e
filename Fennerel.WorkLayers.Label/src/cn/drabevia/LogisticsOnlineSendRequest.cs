using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class LogisticsOnlineSendRequest
    {
        private long? cancelIdField;

        private string companyCodeField;

        private string featureField;

        private long? isSplitField;

        private string outSidField;

        private string sellerIpField;

        private long? senderIdField;

        private string subTidField;

        private long? tidField;

        [XmlElement(IsNullable = true)]
        public long? CancelId
        {
            get
            {
                return this.cancelIdField;
            }
            set
            {
                this.cancelIdField = value;
            }
        }

        public string CompanyCode
        {
            get
            {
                return this.companyCodeField;
            }
            set
            {
                this.companyCodeField = value;
            }
        }

        public string Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? IsSplit
        {
            get
            {
                return this.isSplitField;
            }
            set
            {
                this.isSplitField = value;
            }
        }

        public string OutSid
        {
            get
            {
                return this.outSidField;
            }
            set
            {
                this.outSidField = value;
            }
        }

        public string SellerIp
        {
            get
            {
                return this.sellerIpField;
            }
            set
            {
                this.sellerIpField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public long? SenderId
        {
            get
            {
                return this.senderIdField;
            }
            set
            {
                this.senderIdField = value;
            }
        }

        public string SubTid
        {
            get
            {
                return this.subTidField;
            }
            set
            {
                this.subTidField = value;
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
    }
}
