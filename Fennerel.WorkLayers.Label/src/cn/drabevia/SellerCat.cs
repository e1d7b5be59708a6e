namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tradeservice.example/")]
    public class SellerCat : TopObject {
        
        private long cidField;
        
        private string createdField;
        
        private string modifiedField;
        
        private string nameField;
        
        private long parent_cidField;
        
        private string pic_urlField;
        
        private long sort_orderField;
        
        private string typeField;

        /// <remarks/>
        public long cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }

        /// <remarks/>
        public string created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }

        /// <remarks/>
        public string modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }

        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public long parent_cid {
            get {
                return this.parent_cidField;
            }
            set {
                this.parent_cidField = value;
            }
        }

        /// <remarks/>
        public string pic_url {
            get {
                return this.pic_urlField;
            }
            set {
                this.pic_urlField = value;
            }
        }

        /// <remarks/>
        public long sort_order {
            get {
                return this.sort_orderField;
            }
            set {
                this.sort_orderField = value;
            }
        }

        /// <remarks/>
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
