namespace Fennerel.WorkLayers.Label.com.misalor
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class LogisticsDummySendRequest {
        private string featureField;

        private string sellerIpField;

        private System.Nullable<long> tidField;

        public string Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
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
