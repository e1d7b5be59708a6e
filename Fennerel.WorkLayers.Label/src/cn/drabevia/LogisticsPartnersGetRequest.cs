using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class LogisticsPartnersGetRequest
    {
        private string goodsValueField;

        private bool? isNeedCarriageField;

        private string serviceTypeField;

        private string sourceIdField;

        private string targetIdField;

        public string GoodsValue
        {
            get
            {
                return this.goodsValueField;
            }
            set
            {
                this.goodsValueField = value;
            }
        }

        [XmlElement(IsNullable = true)]
        public bool? IsNeedCarriage
        {
            get
            {
                return this.isNeedCarriageField;
            }
            set
            {
                this.isNeedCarriageField = value;
            }
        }

        public string ServiceType
        {
            get
            {
                return this.serviceTypeField;
            }
            set
            {
                this.serviceTypeField = value;
            }
        }

        public string SourceId
        {
            get
            {
                return this.sourceIdField;
            }
            set
            {
                this.sourceIdField = value;
            }
        }

        public string TargetId
        {
            get
            {
                return this.targetIdField;
            }
            set
            {
                this.targetIdField = value;
            }
        }
    }
}
