namespace Fennerel.WorkLayers.Label.com.misalor {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.225")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://misalor.com/")]
    public class Order : TopObject {
        
        private string adjust_feeField;
        
        private long bind_oidField;
        
        private string buyer_nickField;
        
        private bool buyer_rateField;
        
        private long cidField;
        
        private string consign_timeField;
        
        private string discount_feeField;
        
        private string divide_order_feeField;
        
        private string end_timeField;
        
        private string iidField;
        
        private string invoice_noField;
        
        private bool is_daixiaoField;
        
        private bool is_oversoldField;
        
        private bool is_service_orderField;
        
        private bool is_wwwField;
        
        private long item_meal_idField;
        
        private string item_meal_nameField;
        
        private string logistics_companyField;
        
        private string modifiedField;
        
        private long numField;
        
        private long num_iidField;
        
        private long oidField;
        
        private string order_fromField;
        
        private string outer_iidField;
        
        private string outer_sku_idField;
        
        private string part_mjz_discountField;
        
        private string paymentField;
        
        private string pic_pathField;
        
        private string priceField;
        
        private long refund_idField;
        
        private string refund_statusField;
        
        private string seller_nickField;
        
        private bool seller_rateField;
        
        private string seller_typeField;
        
        private string shipping_typeField;
        
        private string sku_idField;
        
        private string sku_properties_nameField;
        
        private string snapshotField;
        
        private string snapshot_urlField;
        
        private string statusField;
        
        private string store_codeField;
        
        private string ticket_expdate_keyField;
        
        private string ticket_outer_idField;
        
        private string timeout_action_timeField;
        
        private string titleField;
        
        private string total_feeField;
        
        public string adjust_fee {
            get {
                return this.adjust_feeField;
            }
            set {
                this.adjust_feeField = value;
            }
        }
        
        public long bind_oid {
            get {
                return this.bind_oidField;
            }
            set {
                this.bind_oidField = value;
            }
        }
        
        public string buyer_nick {
            get {
                return this.buyer_nickField;
            }
            set {
                this.buyer_nickField = value;
            }
        }
        
        public bool buyer_rate {
            get {
                return this.buyer_rateField;
            }
            set {
                this.buyer_rateField = value;
            }
        }
        
        public long cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public string consign_time {
            get {
                return this.consign_timeField;
            }
            set {
                this.consign_timeField = value;
            }
        }
        
        public string discount_fee {
            get {
                return this.discount_feeField;
            }
            set {
                this.discount_feeField = value;
            }
        }
        
        public string divide_order_fee {
            get {
                return this.divide_order_feeField;
            }
            set {
                this.divide_order_feeField = value;
            }
        }
        
        public string end_time {
            get {
                return this.end_timeField;
            }
            set {
                this.end_timeField = value;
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
        
        public string invoice_no {
            get {
                return this.invoice_noField;
            }
            set {
                this.invoice_noField = value;
            }
        }
        
        public bool is_daixiao {
            get {
                return this.is_daixiaoField;
            }
            set {
                this.is_daixiaoField = value;
            }
        }
        
        public bool is_oversold {
            get {
                return this.is_oversoldField;
            }
            set {
                this.is_oversoldField = value;
            }
        }
        
        public bool is_service_order {
            get {
                return this.is_service_orderField;
            }
            set {
                this.is_service_orderField = value;
            }
        }
        
        public bool is_www {
            get {
                return this.is_wwwField;
            }
            set {
                this.is_wwwField = value;
            }
        }
        
        public long item_meal_id {
            get {
                return this.item_meal_idField;
            }
            set {
                this.item_meal_idField = value;
            }
        }
        
        public string item_meal_name {
            get {
                return this.item_meal_nameField;
            }
            set {
                this.item_meal_nameField = value;
            }
        }
        
        public string logistics_company {
            get {
                return this.logistics_companyField;
            }
            set {
                this.logistics_companyField = value;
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
        
        public long num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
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
        
        public long oid {
            get {
                return this.oidField;
            }
            set {
                this.oidField = value;
            }
        }
        
        public string order_from {
            get {
                return this.order_fromField;
            }
            set {
                this.order_fromField = value;
            }
        }
        
        public string outer_iid {
            get {
                return this.outer_iidField;
            }
            set {
                this.outer_iidField = value;
            }
        }
        
        public string outer_sku_id {
            get {
                return this.outer_sku_idField;
            }
            set {
                this.outer_sku_idField = value;
            }
        }
        
        public string part_mjz_discount {
            get {
                return this.part_mjz_discountField;
            }
            set {
                this.part_mjz_discountField = value;
            }
        }
        
        public string payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        public string pic_path {
            get {
                return this.pic_pathField;
            }
            set {
                this.pic_pathField = value;
            }
        }
        
        public string price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public long refund_id {
            get {
                return this.refund_idField;
            }
            set {
                this.refund_idField = value;
            }
        }
        
        public string refund_status {
            get {
                return this.refund_statusField;
            }
            set {
                this.refund_statusField = value;
            }
        }
        
        public string seller_nick {
            get {
                return this.seller_nickField;
            }
            set {
                this.seller_nickField = value;
            }
        }
        
        public bool seller_rate {
            get {
                return this.seller_rateField;
            }
            set {
                this.seller_rateField = value;
            }
        }
        
        public string seller_type {
            get {
                return this.seller_typeField;
            }
            set {
                this.seller_typeField = value;
            }
        }
        
        public string shipping_type {
            get {
                return this.shipping_typeField;
            }
            set {
                this.shipping_typeField = value;
            }
        }
        
        public string sku_id {
            get {
                return this.sku_idField;
            }
            set {
                this.sku_idField = value;
            }
        }
        
        public string sku_properties_name {
            get {
                return this.sku_properties_nameField;
            }
            set {
                this.sku_properties_nameField = value;
            }
        }
        
        public string snapshot {
            get {
                return this.snapshotField;
            }
            set {
                this.snapshotField = value;
            }
        }
        
        public string snapshot_url {
            get {
                return this.snapshot_urlField;
            }
            set {
                this.snapshot_urlField = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string store_code {
            get {
                return this.store_codeField;
            }
            set {
                this.store_codeField = value;
            }
        }
        
        public string ticket_expdate_key {
            get {
                return this.ticket_expdate_keyField;
            }
            set {
                this.ticket_expdate_keyField = value;
            }
        }
        
        public string ticket_outer_id {
            get {
                return this.ticket_outer_idField;
            }
            set {
                this.ticket_outer_idField = value;
            }
        }
        
        public string timeout_action_time {
            get {
                return this.timeout_action_timeField;
            }
            set {
                this.timeout_action_timeField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string total_fee {
            get {
                return this.total_feeField;
            }
            set {
                this.total_feeField = value;
            }
        }
    }
}
