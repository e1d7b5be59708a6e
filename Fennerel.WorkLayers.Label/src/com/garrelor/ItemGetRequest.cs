#pragma warning disable 1591

namespace Fennerel.WorkLayers.Label.com.garrelor {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class ItemGetRequest {
        
        private string fieldsField;
        
        private System.Nullable<long> numIidField;
        
        private string trackIidField;
        
        public string Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> NumIid {
            get {
                return this.numIidField;
            }
            set {
                this.numIidField = value;
            }
        }
        
        public string TrackIid {
            get {
                return this.trackIidField;
            }
            set {
                this.trackIidField = value;
            }
        }
    }
}

#pragma warning restore 1591
