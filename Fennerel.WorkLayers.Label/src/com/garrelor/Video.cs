namespace Fennerel.WorkLayers.Label.com.garrelor {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/")]
    public class Video : TopObject {
        
        private string createdField;
        
        private long idField;
        
        private string iidField;
        
        private string modifiedField;
        
        private long num_iidField;
        
        private string urlField;
        
        private long video_idField;

        public string created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string iid {
            get {
                return this.iidField;
            }
            set {
                this.iidField = value;
            }
        }
        
        public string modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
        
        public long num_iid {
            get {
                return this.num_iidField;
            }
            set {
                this.num_iidField = value;
            }
        }
        
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        public long video_id {
            get {
                return this.video_idField;
            }
            set {
                this.video_idField = value;
            }
        }
    }
}
