using System;
using System.Xml;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace Fennerel.WorkLayers.Label.com.misalor {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
