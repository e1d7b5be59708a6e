namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tradeservice.example/")]
    public class ItemGetRequest {
        
        private string fieldsField;
        
        private System.Nullable<long> numIidField;
        
        private string trackIidField;

        /// <remarks/>
        public string Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> NumIid {
            get {
                return this.numIidField;
            }
            set {
                this.numIidField = value;
            }
        }

        /// <remarks/>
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
