namespace Fennerel.WorkLayers.Label.com.misalor
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class ItemcatsGetRequest {
        private string cidsField;

        private string fieldsField;

        private System.Nullable<long> parentCidField;

        public string Cids {
            get {
                return this.cidsField;
            }
            set {
                this.cidsField = value;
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> ParentCid {
            get {
                return this.parentCidField;
            }
            set {
                this.parentCidField = value;
            }
        }
    }
}
