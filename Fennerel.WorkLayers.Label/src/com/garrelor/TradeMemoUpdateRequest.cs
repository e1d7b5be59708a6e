#pragma warning disable 1591

namespace Fennerel.WorkLayers.Label.com.garrelor {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class TradeMemoUpdateRequest {
        
        private System.Nullable<long> flagField;
        
        private string memoField;
        
        private System.Nullable<bool> resetField;
        
        private System.Nullable<long> tidField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> Flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
            }
        }
        
        public string Memo {
            get {
                return this.memoField;
            }
            set {
                this.memoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Reset {
            get {
                return this.resetField;
            }
            set {
                this.resetField = value;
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

#pragma warning restore 1591
