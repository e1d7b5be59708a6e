namespace Fennerel.WorkLayers.Label.com.misalor
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class ItempropvaluesGetRequest {
        private string attrKeysField;

        private System.Nullable<long> cidField;

        private string fieldsField;

        private string pvsField;

        private System.Nullable<long> typeField;

        public string AttrKeys {
            get {
                return this.attrKeysField;
            }
            set {
                this.attrKeysField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> Cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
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

        public string Pvs {
            get {
                return this.pvsField;
            }
            set {
                this.pvsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
