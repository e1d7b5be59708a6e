using System.Xml.Serialization;

namespace Fennerel.WorkLayers.Label.cn.drabevia
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://printservice.example/")]
    public class LogisticsDummySendRequest
    {
        private string featureField;

        private string sellerIpField;

        private long? tidField;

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
