#pragma warning disable 1591

namespace Fennerel.WorkLayers.Label.com.garrelor {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class Feature : TopObject {
        
        private string attr_keyField;
        
        private string attr_valueField;
        
        public string attr_key {
            get {
                return this.attr_keyField;
            }
            set {
                this.attr_keyField = value;
            }
        }
        
        public string attr_value {
            get {
                return this.attr_valueField;
            }
            set {
                this.attr_valueField = value;
            }
        }
    }
}

#pragma warning restore 1591
