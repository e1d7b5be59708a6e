namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tradeservice.example/")]
    public class Feature : TopObject {
        
        private string attr_keyField;
        
        private string attr_valueField;

        /// <remarks/>
        public string attr_key {
            get {
                return this.attr_keyField;
            }
            set {
                this.attr_keyField = value;
            }
        }

        /// <remarks/>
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
