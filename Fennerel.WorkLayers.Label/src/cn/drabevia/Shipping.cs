namespace Fennerel.WorkLayers.Label.cn.drabevia {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tradeservice.example/")]
    public class Shipping : TopObject {
        
        private string buyer_nickField;
        
        private string company_nameField;
        
        private string createdField;
        
        private string delivery_endField;
        
        private string delivery_startField;
        
        private string freight_payerField;
        
        private bool is_quick_cod_orderField;
        
        private long is_spiltField;
        
        private bool is_successField;
        
        private string item_titleField;
        
        private Location locationField;
        
        private string modifiedField;
        
        private string order_codeField;
        
        private string out_sidField;
        
        private string receiver_mobileField;
        
        private string receiver_nameField;
        
        private string receiver_phoneField;
        
        private string seller_confirmField;
        
        private string seller_nickField;
        
        private string statusField;
        
        private long[] sub_tidsField;
        
        private long tidField;
        
        private string typeField;

        /// <remarks/>
        public string buyer_nick {
            get {
                return this.buyer_nickField;
            }
            set {
                this.buyer_nickField = value;
            }
        }

        /// <remarks/>
        public string company_name {
            get {
                return this.company_nameField;
            }
            set {
                this.company_nameField = value;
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
        public string delivery_end {
            get {
                return this.delivery_endField;
            }
            set {
                this.delivery_endField = value;
            }
        }

        /// <remarks/>
        public string delivery_start {
            get {
                return this.delivery_startField;
            }
            set {
                this.delivery_startField = value;
            }
        }

        /// <remarks/>
        public string freight_payer {
            get {
                return this.freight_payerField;
            }
            set {
                this.freight_payerField = value;
            }
        }

        /// <remarks/>
        public bool is_quick_cod_order {
            get {
                return this.is_quick_cod_orderField;
            }
            set {
                this.is_quick_cod_orderField = value;
            }
        }

        /// <remarks/>
        public long is_spilt {
            get {
                return this.is_spiltField;
            }
            set {
                this.is_spiltField = value;
            }
        }

        /// <remarks/>
        public bool is_success {
            get {
                return this.is_successField;
            }
            set {
                this.is_successField = value;
            }
        }

        /// <remarks/>
        public string item_title {
            get {
                return this.item_titleField;
            }
            set {
                this.item_titleField = value;
            }
        }

        /// <remarks/>
        public Location location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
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
        public string order_code {
            get {
                return this.order_codeField;
            }
            set {
                this.order_codeField = value;
            }
        }

        /// <remarks/>
        public string out_sid {
            get {
                return this.out_sidField;
            }
            set {
                this.out_sidField = value;
            }
        }

        /// <remarks/>
        public string receiver_mobile {
            get {
                return this.receiver_mobileField;
            }
            set {
                this.receiver_mobileField = value;
            }
        }

        /// <remarks/>
        public string receiver_name {
            get {
                return this.receiver_nameField;
            }
            set {
                this.receiver_nameField = value;
            }
        }

        /// <remarks/>
        public string receiver_phone {
            get {
                return this.receiver_phoneField;
            }
            set {
                this.receiver_phoneField = value;
            }
        }

        /// <remarks/>
        public string seller_confirm {
            get {
                return this.seller_confirmField;
            }
            set {
                this.seller_confirmField = value;
            }
        }

        /// <remarks/>
        public string seller_nick {
            get {
                return this.seller_nickField;
            }
            set {
                this.seller_nickField = value;
            }
        }

        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("number", IsNullable=false)]
        public long[] sub_tids {
            get {
                return this.sub_tidsField;
            }
            set {
                this.sub_tidsField = value;
            }
        }

        /// <remarks/>
        public long tid {
            get {
                return this.tidField;
            }
            set {
                this.tidField = value;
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
