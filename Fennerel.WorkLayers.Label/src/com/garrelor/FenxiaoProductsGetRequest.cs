#pragma warning disable 1591

namespace Fennerel.WorkLayers.Label.com.garrelor {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class FenxiaoProductsGetRequest {
        
        private System.Nullable<System.DateTime> endModifiedField;
        
        private string fieldsField;
        
        private string isAuthzField;
        
        private string itemIdsField;
        
        private string outerIdField;
        
        private System.Nullable<long> pageNoField;
        
        private System.Nullable<long> pageSizeField;
        
        private string pidsField;
        
        private System.Nullable<long> productcatIdField;
        
        private string skuNumberField;
        
        private System.Nullable<System.DateTime> startModifiedField;
        
        private string statusField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> EndModified {
            get {
                return this.endModifiedField;
            }
            set {
                this.endModifiedField = value;
            }
        }
        
        public string Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        public string IsAuthz {
            get {
                return this.isAuthzField;
            }
            set {
                this.isAuthzField = value;
            }
        }
        
        public string ItemIds {
            get {
                return this.itemIdsField;
            }
            set {
                this.itemIdsField = value;
            }
        }
        
        public string OuterId {
            get {
                return this.outerIdField;
            }
            set {
                this.outerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> PageNo {
            get {
                return this.pageNoField;
            }
            set {
                this.pageNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
        
        public string Pids {
            get {
                return this.pidsField;
            }
            set {
                this.pidsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> ProductcatId {
            get {
                return this.productcatIdField;
            }
            set {
                this.productcatIdField = value;
            }
        }
        
        public string SkuNumber {
            get {
                return this.skuNumberField;
            }
            set {
                this.skuNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> StartModified {
            get {
                return this.startModifiedField;
            }
            set {
                this.startModifiedField = value;
            }
        }
        
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}

#pragma warning restore 1591
