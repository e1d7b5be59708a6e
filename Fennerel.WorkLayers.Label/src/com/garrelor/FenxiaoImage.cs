namespace Fennerel.WorkLayers.Label.com.garrelor {
    using System.Xml.Serialization;
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/")]
    public class FenxiaoImage : TopObject {
        
        private long image_idField;
        
        private long image_positionField;
        
        private string image_urlField;
        
        private string propertiesField;

        private string typeField;
        
        public long image_id {
            get {
                return this.image_idField;
            }
            set {
                this.image_idField = value;
            }
        }
        
        public long image_position {
            get {
                return this.image_positionField;
            }
            set {
                this.image_positionField = value;
            }
        }
        
        public string image_url {
            get {
                return this.image_urlField;
            }
            set {
                this.image_urlField = value;
            }
        }
        
        public string properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
