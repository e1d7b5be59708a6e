namespace Fennerel.WorkLayers.Label.com.misalor
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class LogisticsCompaniesGetRequest {
        private string fieldsField;

        private System.Nullable<bool> isRecommendedField;

        private string orderModeField;

        public string Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsRecommended {
            get {
                return this.isRecommendedField;
            }
            set {
                this.isRecommendedField = value;
            }
        }

        public string OrderMode {
            get {
                return this.orderModeField;
            }
            set {
                this.orderModeField = value;
            }
        }
    }
}
