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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> EndModified {
            get {
                return this.endModifiedField;
            }
            set {
                this.endModifiedField = value;
            }
        }
        
        public string ExtType {
            get {
                return this.extTypeField;
            }
            set {
                this.extTypeField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsAcookie {
            get {
                return this.isAcookieField;
            }
            set {
                this.isAcookieField = value;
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
        
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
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
