namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tradeservice.example/")]
    public class TradesSoldIncrementGetRequest {
        
        private System.Nullable<System.DateTime> endModifiedField;
        
        private string extTypeField;
        
        private string fieldsField;
        
        private System.Nullable<bool> isAcookieField;
        
        private System.Nullable<long> pageNoField;
        
        private System.Nullable<long> pageSizeField;
        
        private System.Nullable<System.DateTime> startModifiedField;
        
        private string statusField;
        
        private string tagField;
        
        private string typeField;
        
        private System.Nullable<bool> useHasNextField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> EndModified {
            get {
                return this.endModifiedField;
            }
            set {
                this.endModifiedField = value;
            }
        }

        /// <remarks/>
        public string ExtType {
            get {
                return this.extTypeField;
            }
            set {
                this.extTypeField = value;
            }
        }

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
        public System.Nullable<bool> IsAcookie {
            get {
                return this.isAcookieField;
            }
            set {
                this.isAcookieField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> PageNo {
            get {
                return this.pageNoField;
            }
            set {
                this.pageNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> StartModified {
            get {
                return this.startModifiedField;
            }
            set {
                this.startModifiedField = value;
            }
        }

        /// <remarks/>
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }

        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> UseHasNext {
            get {
                return this.useHasNextField;
            }
            set {
                this.useHasNextField = value;
            }
        }
    }
}
