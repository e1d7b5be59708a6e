namespace Fennerel.WorkLayers.Label.com.garrelor {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/")]
    public class LocalityLife : TopObject {
        
        private string choose_logisField;
        
        private string eticketField;
        
        private string expirydateField;
        
        private string merchantField;
        
        private string network_idField;
        
        private long onsale_auto_refund_ratioField;
        
        private long refund_ratioField;
        
        private string refundmafeeField;
        
        private string verificationField;
        
        public string choose_logis {
            get {
                return this.choose_logisField;
            }
            set {
                this.choose_logisField = value;
            }
        }
        
        public string eticket {
            get {
                return this.eticketField;
            }
            set {
                this.eticketField = value;
            }
        }
        
        public string expirydate {
            get {
                return this.expirydateField;
            }
            set {
                this.expirydateField = value;
            }
        }
        
        public string merchant {
            get {
                return this.merchantField;
            }
            set {
                this.merchantField = value;
            }
        }
        
        public string network_id {
            get {
                return this.network_idField;
            }
            set {
                this.network_idField = value;
            }
        }
        
        public long onsale_auto_refund_ratio {
            get {
                return this.onsale_auto_refund_ratioField;
            }
            set {
                this.onsale_auto_refund_ratioField = value;
            }
        }
        
        public long refund_ratio {
            get {
                return this.refund_ratioField;
            }
            set {
                this.refund_ratioField = value;
            }
        }
        
        public string refundmafee {
            get {
                return this.refundmafeeField;
            }
            set {
                this.refundmafeeField = value;
            }
        }
        
        public string verification {
            get {
                return this.verificationField;
            }
            set {
                this.verificationField = value;
            }
        }
    }
}
