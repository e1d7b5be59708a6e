#pragma warning disable 1591

namespace Fennerel.WorkLayers.Label.com.garrelor {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class VasSubscribeGetRequest {
        
        private string articleCodeField;
        
        private string nickField;
        
        public string ArticleCode {
            get {
                return this.articleCodeField;
            }
            set {
                this.articleCodeField = value;
            }
        }
        
        public string Nick {
            get {
                return this.nickField;
            }
            set {
                this.nickField = value;
            }
        }
    }
}

#pragma warning restore 1591
